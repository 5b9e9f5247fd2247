/*
 * Parses a successful share data reply into BackQC4DDetailsVO and passes it to QC4DDetailsCommand.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisGet_qc4ddetailsCommand : SimpleCommand {

    public AnalysisGet_qc4ddetailsCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
        if (result.code == 0)
        {
            // A null parse result ends the command here, so the receiver gets a notification only
            // when there is data to show.
            BackQC4DDetailsVO backDto=JsonHelper.DeSerialize<BackQC4DDetailsVO>(result.datas);       
            if(backDto==null)
                return;
            QCFacade.instance.SendNotification("QC4DDetailsCommand", backDto, "net_successresource/user/v1/share/data/get");
        }
       
    }
}
