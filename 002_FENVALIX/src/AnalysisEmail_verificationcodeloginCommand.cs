/*
 * Completes an email verification-code login. On code 0 it parses the login result, stores it on
 * AppProxy, hands it to the verification-code login command and turns on automatic login. A
 * non-zero code or a null parse leaves the proxy, the prefs and the views untouched.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using RALNOZA.Core.Manager;
public class AnalysisEmail_verificationcodeloginCommand : SimpleCommand
{
    public AnalysisEmail_verificationcodeloginCommand() : base()
    {

    }
    public override void Execute(INotification notification)
    {
        QCResultVO datas = notification.Body as QCResultVO;
        if (datas == null)
        {
            return;
        }

        if (datas.code == 0)
        {

            BackLoginVO retdata = JsonHelper.DeSerialize<BackLoginVO>(datas.datas);
            if (retdata == null)
            {
                return;
            }
            AppProxy appproxy = Facade.RetrieveProxy(AppProxy.NAME) as AppProxy;
            appproxy.backLoginVO = retdata;
            SendNotification("QCVerificationCodeLoginCommand", retdata, "net_api_succeeduser/login/v1/email/code/login");



            PlayerPrefsManager.SetBoolean("qc_automatic_login", true);
        }
    }
}
