/*
 * Parses a friend search reply, converts it with Stores, keeps it on AppProxy, and tells
 * AddFriendSearchCommand whether anything was found. It always ends with net_api_succeed. The code
 * is not checked.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisSearchFriendCommand : SimpleCommand {

    public AnalysisSearchFriendCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
        DebugConsole.Log(result.datas);

        BackSearchFriendVO backDto=JsonHelper.DeSerialize<BackSearchFriendVO>(result.datas); 
        LocalSearchFriendVO store = backDto.Stores();
        AppProxy.instance.backSearchFriends = store;
        // An empty result list sends a null body with the searchresult type. Otherwise the store
        // goes out with the data_change type.
        if (store.ResultList.Count == 0)
        {
			QCFacade.instance.SendNotification ("AddFriendSearchCommand", null, "AddFriendSearchMediatorsearchresult");

        }else{
			QCFacade.instance.SendNotification ("AddFriendSearchCommand", store, "AddFriendSearchMediatordata_change");


        }
        QCFacade.instance.SendNotification("net_api_succeed", backDto, "user/buddy/v1/list");
       
    }
}
