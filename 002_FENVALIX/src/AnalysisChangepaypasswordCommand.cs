/*
 * Reports a successful payment password reset, with the notification type naming the verification
 * flow that asked for it. Each of the four known types dispatches its own message, built from the
 * success prefix, the type and the same API path, so each flow's listener hears only its own
 * result. A non-zero code or an unknown type dispatches nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using UnityEngine;
using RALNOZA.Core.Manager;
public class AnalysisChangepaypasswordCommand : SimpleCommand
{
    public AnalysisChangepaypasswordCommand() : base()
    {

    }
    public override void Execute(INotification notification)
    {
        QCResultVO datas = notification.Body as QCResultVO;
        if (datas == null)
        {
            return;
        }
        // The code is checked inside each case, so an unlisted type is ignored even on success.
        switch (notification.Type)
        {
            case "PhoneValidate":
                if (datas.code == 0)
                {
                    QCMessageManager.instance.Dispatch("net_api_succeedPhoneValidateasset/account/v1/pwd/reset");  //修改支付密码



                    DebugConsole.Log("派发出去了");
                }
                break;
            case "ValidateAndPwd":
                if (datas.code == 0)
                {
                    QCMessageManager.instance.Dispatch("net_api_succeedValidateAndPwdasset/account/v1/pwd/reset");  //修改支付密码

                }
                break;
            case "EmailValidate":
                if (datas.code == 0)
                {
                    QCMessageManager.instance.Dispatch("net_api_succeedEmailValidateasset/account/v1/pwd/reset");  //修改支付密码

                }
                break;
            case "My_MobileChange":
                if (datas.code == 0)
                {
                    QCMessageManager.instance.Dispatch("net_api_succeedMy_MobileChangeasset/account/v1/pwd/reset");  //修改支付密码

                }
                break;
        }
    }
}
