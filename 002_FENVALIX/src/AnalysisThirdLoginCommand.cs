/*
 * Turns a third-party registration result into a BackThirdLoginVo, keeps it on AppProxy and sends
 * the login notification. Unlike the code-checking handlers, it never tests body.code and proceeds
 * whenever a body is present.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using RALNOZA.Core.Manager;

public class AnalysisThirdLoginCommand : SimpleCommand
{
    public AnalysisThirdLoginCommand() { }

    public override void Execute(INotification notification)
    {
        QCResultVO body = (QCResultVO)notification.Body;
        if (body == null)
        {
            return;
        }

        BackThirdLoginVo BackThirdLoginVo = JsonHelper.DeSerialize<BackThirdLoginVo>(body.datas);
        Debug.Log(" shoudao xiaoxi !!!!!Form Server");
        //存储返回的数据
        AppProxy.instance.backThirdLoginVO = BackThirdLoginVo;
        SendNotification("QCLoginCommand", BackThirdLoginVo, "net_api_succeeduser/register/v1/third/register");

        // Automatic login is enabled after the notification has been sent.
        PlayerPrefsManager.SetBoolean("qc_automatic_login", true);
    }
}
