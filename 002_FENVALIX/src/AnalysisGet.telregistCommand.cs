/*
 * On a code 0 mobile registration reply, notifies QCTelRegistCommand with no body and turns
 * automatic login on. The reply data is neither parsed nor stored here, and any other code does
 * nothing.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisGet_telregistCommand : SimpleCommand {

    public AnalysisGet_telregistCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
        if (result.code == 0)
        {
            QCFacade.instance.SendNotification("QCTelRegistCommand", null, "net_successuser/register/v1/mobile/register");
            PlayerPrefsManager.SetBoolean("qc_automatic_login", true);
        }
       
    }
}
