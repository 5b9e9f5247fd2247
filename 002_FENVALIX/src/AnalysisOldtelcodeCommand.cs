/*
 * Reads the result from the notification body. The code 0 branch is empty, so no outcome leads to
 * any action.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
public class AnalysisOldtelcodeCommand : SimpleCommand {

    public AnalysisOldtelcodeCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
        if (result.code == 0)
        {
        }
       
    }
}
