/*
 * Handles the friend deletion reply. It logs the reply, notifies the delete-friend command when
 * the code is 0, and posts the generic success notice with the deletion API path for any non-null
 * reply, whatever its code.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using RALNOZA.Core.Manager;
public class AnalysisDeleteQFriendCommand : SimpleCommand
{
    public AnalysisDeleteQFriendCommand() : base()
    {

    }
    public override void Execute(INotification notification)
    {
        QCResultVO datas = notification.Body as QCResultVO;
        if (datas == null)
        {
            return;
        }
        DebugConsole.Log(datas);
        if (datas.code == 0)
        {
            SendNotification(DeleteFriendCommand.NAME, null, "DeleteFriendMediatordeletesuccess");
        }
        SendNotification("net_api_succeed", null, "user/buddy/v1/info/del");
    }
}
