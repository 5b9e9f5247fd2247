/*
 * Handles a friend data reply. On code 0 it stores the parsed friend on AppProxy and notifies
 * QFriendDataCommand. When the notification type is "1" it stops after that. Otherwise it also
 * informs QCHouseToolCommand and sends net_api_succeed. Any other code shows a prompt that the
 * friend was deleted.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;

public class AnalysisGetQiFriendCommand : SimpleCommand {

    public AnalysisGetQiFriendCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
        DebugConsole.Log(result);
       
        if (result.code == 0) {

			BackQiFriendDataVO backDto = JsonHelper.DeSerialize<BackQiFriendDataVO> (result.datas);
            // The parsed value is stored without a null check, so a failed parse clears
            // backqfriend and sends null onward.
            AppProxy.instance.backqfriend = backDto;
            QCFacade.instance.SendNotification ("QFriendDataCommand", backDto, "QFriendDataMediatordata_change");
            // Equals is called on notification.Type, so the type must be non-null here. With type
            // "1", QFriendDataCommand receives the same data a second time and the house tool is
            // skipped.
            if (notification.Type.Equals("1"))
            {
				QCFacade.instance.SendNotification ("QFriendDataCommand", backDto, "QFriendDataMediatordata_change");
                return;
            }

            QCFacade.instance.SendNotification("QCHouseToolCommand", backDto, "QCHouseTool_GetFriendData");

			QCFacade.instance.SendNotification("net_api_succeed", backDto, "user/buddy/v1/info/update");
		} else {
			
            // Any nonzero code, whatever its value, is shown as the friend having been deleted.
            QCFacade.instance.SendNotification("GlobalPromptMediator", "好友已删除");

		}
			
  
    }
}
