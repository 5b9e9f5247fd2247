/*
 * Parses the plan list reply, converts it with Stores into local orders kept on AppProxy, and
 * sends them to MyPlanCommand. It then sends net_api_succeed with the parsed reply.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisMyPlanCommand : SimpleCommand {

    public AnalysisMyPlanCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
        DebugConsole.Log(result);

		BackMyPlanVO backDto=JsonHelper.DeSerialize<BackMyPlanVO>(result.datas);
        DebugConsole.Log(backDto.records.Count);
        // Receivers get the converted LocalMyPlanOrders, while net_api_succeed gets the raw
        // BackMyPlanVO.
        LocalMyPlanOrders store = backDto.Stores();
        AppProxy.instance.backmyplanorders = store;
		QCFacade.instance.SendNotification ("MyPlanCommand", store, "MyPlanMediatordata_change");
		QCFacade.instance.SendNotification("net_api_succeed", backDto, "user/buddy/v1/list");
                  
    }
}
