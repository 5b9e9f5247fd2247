/*
 * Parses the reupload check reply and, on code 0, forwards it to CommunityUploadHouseTypeCommand.
 * The type string carries the request path after a "net_api_succeed" prefix.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisReuploadCommand : SimpleCommand {

    public AnalysisReuploadCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
        
		// Parsed before the code check, so a failed reply is parsed but never forwarded.
		BackReUploadVO backDto= JsonHelper.DeSerialize<BackReUploadVO>(result.datas);
        if (result.code == 0)
        {
			QCFacade.instance.SendNotification ("CommunityUploadHouseTypeCommand", backDto, "net_api_succeedresource/house/v1/check/get");
        }
    }
}
