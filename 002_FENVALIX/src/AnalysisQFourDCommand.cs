/*
 * Parses the share data list, tags it with the notification type, and sends the same object to
 * QFourDCommand and SelectQFourDCommand. It then reports net_api_succeed for the list path. The
 * code is not checked.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisQFourDCommand : SimpleCommand {

    public AnalysisQFourDCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;

        BackQFourDVO backDto=JsonHelper.DeSerialize<BackQFourDVO>(result.datas); 
        // MsgType is set before both sends, so each receiver sees the type the request used. A
        // null parse would throw here.
        backDto.MsgType = notification.Type;
        QCFacade.instance.SendNotification ("QFourDCommand", backDto, "QFourDMediatordata_change");
        QCFacade.instance.SendNotification ("SelectQFourDCommand", backDto, "SelectQFourDMediatordata_change");
        QCFacade.instance.SendNotification("net_api_succeed", null, "resource/user/v1/share/data/list");
       
    }
}
