/*
 * Handles the reply to a friend settings update. Every non-null result returns to the previous
 * page and reports net_api_succeed. On code 0 it also refreshes QFriendDataCommand.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;

public class AnalysisQFriendSetCommand : SimpleCommand {

    public AnalysisQFriendSetCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;

        DebugConsole.Log(result);

        if (result.code == 0) {
            QCFacade.instance.SendNotification("ui_back_last_page");
            // The refresh reuses AppProxy.instance.backqfriend as stored earlier, because this
            // reply's data is never parsed.
            QCFacade.instance.SendNotification("QFriendDataCommand", AppProxy.instance.backqfriend, "QFriendDataMediatordata_change");
		} else {
			
            QCFacade.instance.SendNotification("ui_back_last_page");
		}


        // This runs for both outcomes, so the update is reported as finished even on a nonzero
        // code.
        QCFacade.instance.SendNotification("net_api_succeed", null, "user/buddy/v1/info/update");

	}
}
