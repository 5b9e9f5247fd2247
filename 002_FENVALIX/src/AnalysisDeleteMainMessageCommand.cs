/*
 * Handles the shared-data removal reply for main messages. Code 0 tells the main message command
 * the delete succeeded, and every non-null reply, whatever its code, then posts the generic
 * success notice for the removal path.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using RALNOZA.Core.Manager;
public class AnalysisDeleteMainMessageCommand : SimpleCommand
{
    public AnalysisDeleteMainMessageCommand() : base()
    {

    }
    public override void Execute(INotification notification)
    {
        QCResultVO datas = notification.Body as QCResultVO;
        if (datas == null)
        {
            return;
        }
        if (datas.code == 0)
        {
            DebugConsole.Log(datas.code);
            SendNotification(MainMessageCommand.NAME, null, "MainMessageMediatordelete_datasuccees");
        }
        SendNotification("net_api_succeed", null, "resource/user/v1/share/data/remove");
    }
}
