/*
 * On a code 0 add friend result reply, notifies CheckApplyCommand with type "AddSuccess" and no
 * body. Any other code does nothing.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisQrcoderesultaddfreindCommand : SimpleCommand {

    public AnalysisQrcoderesultaddfreindCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;

        if (result.code == 0)
        {
			QCFacade.instance.SendNotification ("CheckApplyCommand", null, "AddSuccess");

        }


    }
}
