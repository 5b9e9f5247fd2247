/*
 * On a code 0 old mobile check reply, notifies OldTelAuthenticationCommand with no body. The type
 * string carries the request path after a "net_api_succeed" prefix.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisOldmobilegetcodeCommand : SimpleCommand {

    public AnalysisOldmobilegetcodeCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
        if (result.code == 0)
        {
            QCFacade.instance.SendNotification("OldTelAuthenticationCommand", null, "net_api_succeeduser/info/v1/mobile/check");

        }
       
    }
}
