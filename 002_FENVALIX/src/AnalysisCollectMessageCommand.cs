/*
 * Handles the message collection reply. On code 0 it tells both the main message command and the
 * 4D collection command that collecting succeeded, and for any non-null reply it then posts the
 * generic success notice with the API path.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using RALNOZA.Core.Manager;
public class AnalysisCollectMessageCommand : SimpleCommand
{
    public AnalysisCollectMessageCommand() : base()
    {

    }
    public override void Execute(INotification notification)
    {
        QCResultVO datas = notification.Body as QCResultVO;
        if (datas == null)
        {
            return;
        }
        DebugConsole.Log(datas.code);
        if (datas.code == 0)
        {

            SendNotification(MainMessageCommand.NAME, null, "MainMessageMediatorcollect_datasuccees");  //收藏消息
            SendNotification(FourDCollectionCommand.NAME, null, "fourdcollection_collect_datasuccees");
        }
        SendNotification("net_api_succeed", null, "build/user/v1/store/msg/update");  //收藏消息
    }
}
