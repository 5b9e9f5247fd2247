/*
 * Parses the account query reply and, on code 0, passes it to PayRechrageCommand with type
 * "QueryBack".
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisQueryaccountCommand : SimpleCommand {

    public AnalysisQueryaccountCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;

        // Parsed before the code check, so a failed reply is parsed but dropped.
        BackQueryAccountVO backDto=JsonHelper.DeSerialize<BackQueryAccountVO>(result.datas);  

        if (result.code == 0)
        {
            QCFacade.instance.SendNotification ("PayRechrageCommand", backDto, "QueryBack");
        }
      
    }
}
