/*
 * Parses a community info reply and, on code 0, forwards it to CommunityInfoCommand. The type
 * string carries the request path after a "net_api_succeed" prefix.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisGetunitdetailsCommand : SimpleCommand {

    public AnalysisGetunitdetailsCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
		// Parsed regardless of the code, with no null check, so code 0 with unparsable data sends
		// a null body.
		BackCommunityInfoVO backDto = JsonHelper.DeSerialize<BackCommunityInfoVO>(result.datas);
        if (result.code == 0)
        {
			QCFacade.instance.SendNotification ("CommunityInfoCommand", backDto, "net_api_succeedbuild/house/v1/house/info");
        }
    }
}
