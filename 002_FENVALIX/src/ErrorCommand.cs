/*
 * Handles a failed request carried as a QCErrorCodeVO. It logs the result code, shows the code's
 * mapped prompt text for most codes, and then takes an extra action for some codes. Code -2 clears
 * the stored authorization, -3 and -9 hand the result back to the requester, and 4100, 4101 and
 * 3010 are passed to PayOrderCommand.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using LitJson;
using RALNOZA.Core.Manager;


public class ErrorCommand : SimpleCommand
{
    public const string NAME = "ErrorCommand";


    public ErrorCommand()
    {
      
    }

    public override void Execute(INotification notification)
    {
        // The body must be a QCErrorCodeVO; any other body makes the cast null, and the next line
        // then throws.
        QCErrorCodeVO errorCodeVo = notification.Body as QCErrorCodeVO;
        DebugConsole.LogWarning("错误码 = " + errorCodeVo.resultVO.code);
      
        // These four codes skip the generic prompt because their switch cases pass them on
        // elsewhere. Code 3014 is not excluded, so it gets both the generic prompt and its own
        // prompt below.
        if(errorCodeVo.resultVO.code != 4101
            &&errorCodeVo.resultVO.code != 3010
            &&errorCodeVo.resultVO.code != 4100
            &&errorCodeVo.resultVO.code != -9)
        {
            QCMessageManager.instance.Dispatch(GlobalPromptMediator.NAME, ErrorCodeDataManager.Instance.GetText(errorCodeVo.resultVO.code), string.Empty);
        }



        switch (errorCodeVo.resultVO.code)
        {
            case -2:
                // Marks the authorization with -2 and clears the auth code saved in player prefs.
                AppProxy.instance.authorization = "-2";
                PlayerPrefsManager.SetString("qc_auth_code", string.Empty);
                break;
            case -3:
                {
                // Re-dispatches the result under the failing request's API name, so whatever
                // listens for that API receives the failure.
                QCMessageManager.instance.Dispatch(errorCodeVo.netRequest.api, errorCodeVo.resultVO);
                    break;
                }
            case 1:

                break;
            case -9:
                {
                    QCMessageManager.instance.Dispatch(errorCodeVo.netRequest.api, errorCodeVo.resultVO);
                    break;
                }
            case 2:
                break;
            case 4101:
                {
                    SendNotification(PayOrderCommand.NAME, null, "PayPasswordError");
                    break;
                }
            case 3010:
                {
                    SendNotification(PayOrderCommand.NAME, null, "NoBindPhone");
                    break;
                }
            case 4100:
                {
                    SendNotification(PayOrderCommand.NAME, null, "NoSetPayPassword");
                    break;
                }
            case 3014:
                {
                    SendNotification(GlobalPromptMediator.NAME, "未绑定邮箱");
                    break;
                }
            
        }

    }
}
