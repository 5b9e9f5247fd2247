/*
 * Parses the system message list reply without checking the code, and sends the same parsed object
 * to the family message command and to the select-family command. It then posts the generic
 * success notice with a null body.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using RALNOZA.Core.Manager;
public class AnalysisFamilyMessageCommand : SimpleCommand
{
    public AnalysisFamilyMessageCommand() : base()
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
        BackFamilyMessageVO retdata = JsonHelper.DeSerialize<BackFamilyMessageVO>(datas.datas);
        SendNotification(QFamilyCommand.NAME, retdata, "QFamilyMediatordata_change");
        SendNotification(SeleQFamilyCommand.NAME, retdata, "SeleQFamilyMediatordata_change");
        SendNotification("net_api_succeed", null, "message/system/v1/sys/list");
    }
}
