/*
 * Parses the free upload check reply and passes it to CommunityUploadHouseTypeCommand under the
 * "IsFree" type. A nonzero code is still forwarded.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisIsfreeuploadCommand : SimpleCommand {

    public AnalysisIsfreeuploadCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;

        BackIsFreeVO backDto=JsonHelper.DeSerialize<BackIsFreeVO>(result.datas);
        QCFacade.instance.SendNotification("CommunityUploadHouseTypeCommand", backDto, "IsFree");
    }
}
