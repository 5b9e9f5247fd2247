/*
 * On a code 0 pay password reply, notifies PaySetPasswordCommand with type "SetSuccess" and no
 * body. Any other code does nothing.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisPaysetpasswordCommand : SimpleCommand {

    public AnalysisPaysetpasswordCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;

        if (result.code == 0)
        {
            QCFacade.instance.SendNotification("PaySetPasswordCommand", null, "SetSuccess");
        }
       
    }
}
