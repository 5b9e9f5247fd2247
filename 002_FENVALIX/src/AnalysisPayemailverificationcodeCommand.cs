/*
 * Takes the result from the notification body and returns, so receiving this reply has no further
 * effect.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
public class AnalysisPayemailverificationcodeCommand : SimpleCommand {

    public AnalysisPayemailverificationcodeCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
      
    }
}
