/*
 * Reacts to the email verification code reply. A null body or a nonzero code is ignored. Code 0
 * dispatches a message named after the request path, with no payload.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
public class AnalysisGet_emailcodeCommand : SimpleCommand {

    public AnalysisGet_emailcodeCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
        if (result.code == 0)
        {
            QCMessageManager.instance.Dispatch("user/register/v1/email/code/get", null);
        }
       
    }
}
