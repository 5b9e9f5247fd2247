/*
 * Parses a house type search reply and notifies CommunityYesHouseTypeCommand. It does this for
 * every non-null result, whatever the code.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisHouseserachCommand : SimpleCommand {

    public AnalysisHouseserachCommand():base(){

    }

    public override void Execute (INotification notification)
    {
            QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
        DebugConsole.Log(result.datas);
		// There is no code check, so an error reply is still parsed and forwarded, possibly as a
		// null body.
		BackCommunityYesHouseTypeVO backDto = JsonHelper.DeSerialize<BackCommunityYesHouseTypeVO>(result.datas);
		QCFacade.instance.SendNotification ("CommunityYesHouseTypeCommand", backDto, "communityyeshousetype_data_change");

    }
}
