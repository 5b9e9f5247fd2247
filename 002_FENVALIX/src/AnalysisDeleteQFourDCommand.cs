/*
 * On a code-0 removal reply, tells the QFourD command its delete succeeded; the generic success
 * notice for the removal path is then sent for every non-null reply, failed ones included.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using RALNOZA.Core.Manager;
public class AnalysisDeleteQFourDCommand : SimpleCommand
{
    public AnalysisDeleteQFourDCommand() : base()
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
            SendNotification(QFourDCommand.NAME, null, "QFourDMediatordelete_datasuccees");
        }
        SendNotification("net_api_succeed", null, "resource/user/v1/share/data/remove");
    }
}
