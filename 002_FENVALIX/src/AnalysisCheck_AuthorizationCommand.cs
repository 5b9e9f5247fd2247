/*
 * Finishes an account-password login. A non-zero code resets the time the auth code was sent on
 * AppProxy. Code 0 parses the login result, stores it on the proxy, tells the login command, and
 * turns on automatic login in player prefs.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using RALNOZA.Core.Manager;
public class AnalysisCheck_AuthorizationCommand : SimpleCommand
{
    public AnalysisCheck_AuthorizationCommand() : base()
    {

    }
    public override void Execute(INotification notification)
    {
        QCResultVO datas = notification.Body as QCResultVO;
        if (datas == null)
        {
            return;
        }

        AppProxy appproxy = Facade.RetrieveProxy(AppProxy.NAME) as AppProxy;
        if (datas.code != 0)
        {

            appproxy.ResetAuthCode();   //登录失败的话,重置授权码发送时间点

        }
        else
        {
            BackLoginVO retdata = JsonHelper.DeSerialize<BackLoginVO>(datas.datas);
            // A payload that fails to parse returns before anything is stored or auto-login is
            // set.
            if (retdata == null)
            {
                return;
            }
            appproxy.backLoginVO = retdata;
            SendNotification("QCLoginCommand", retdata, "net_api_succeeduser/login/v1/account/pwd/login");



            PlayerPrefsManager.SetBoolean("qc_automatic_login", true);
        }
    }
}
