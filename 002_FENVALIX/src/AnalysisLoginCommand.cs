/*
 * On a code 0 password login reply, notifies QCLoginCommand with no body and turns automatic login
 * on. The reply data is not read here, and any other code does nothing.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;

public class AnalysisLoginCommand : SimpleCommand {

    public AnalysisLoginCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;

        if (result.code == 0)
        {
            QCFacade.instance.SendNotification("QCLoginCommand", null, "net_api_succeeduser/login/v1/account/pwd/login");
            PlayerPrefsManager.SetBoolean("qc_automatic_login", true);
        }
    }
}
