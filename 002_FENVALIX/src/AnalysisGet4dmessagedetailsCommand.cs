/*
 * Takes the result from the notification body and stops there, so receiving this notification has
 * no further effect.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
public class AnalysisGet4dmessagedetailsCommand : SimpleCommand {

    public AnalysisGet4dmessagedetailsCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
    }
}
