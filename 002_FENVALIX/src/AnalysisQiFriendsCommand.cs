/*
 * Parses the friend list, converts it with Stores, keeps it on AppProxy, and sends the same store
 * to four friend views. It then sends net_api_succeed with the raw reply. The code is not checked.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisQiFriendsCommand : SimpleCommand {

    public AnalysisQiFriendsCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        DebugConsole.Log(result);
        if (result == null)
            return;

		BackQiFriendListVo backDto=JsonHelper.DeSerialize<BackQiFriendListVo>(result.datas);
		// The converted store is shared by every receiver, while net_api_succeed gets the
		// unconverted backDto.
		LocalQiFriends store = backDto.Stores ();
        AppProxy.instance.backQiFriends = store;
        QCFacade.instance.SendNotification ("QiFriendsCommand", store, "QiFriendsMediatordata_change");
        QCFacade.instance.SendNotification("DToSelectFriendCommand", store, "DToSelectFriendMediatordata_change");
        QCFacade.instance.SendNotification("DemoToSelectFriendCommand", store, "DemoToSelectFriendMediatordata_change");
        QCFacade.instance.SendNotification("ShareToSelectFriendCommand", store, "ShareToSelectFriendMediatordata_change");
    
       
        QCFacade.instance.SendNotification("net_api_succeed", backDto, "user/buddy/v1/list");



    }
}
