/*
 * Handles the heartbeat reply. On code 0 it forwards the parsed HeartbeatVO to QCHouseToolCommand,
 * with the wait request path in the type string.
 */
using RALNOZA.Core.Manager;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using RALNOZA.Core.Main;

public class AnalysisHeartbeatlinkCommand : SimpleCommand
{
    public AnalysisHeartbeatlinkCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
        if (result.code == 0)
        {
			HeartbeatVO bakcDto=JsonHelper.DeSerialize<HeartbeatVO> (result.datas);
			// A null parse sends nothing, so the house tool only ever gets a non-null heartbeat.
			if (bakcDto != null) {
				QCFacade.instance.SendNotification ("QCHouseToolCommand", bakcDto, "net_api_succeedmessage/living/v1/wait/get");
			}
        }
			
    }


}
