/*
 * Handles the reply to a 4D message save. On code 0 it deserializes the payload, and when
 * records.status is 1 it tells both the home UI command and the save panel command that the save
 * succeeded.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core;
using RALNOZA.Core.Manager;
using UnityEngine;
public class AnalysisAddmy4dmessageCommand : SimpleCommand
{
    public AnalysisAddmy4dmessageCommand() : base()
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
            DebugConsole.Log(datas.datas);
            BackSave4DMessageVO retdata = JsonHelper.DeSerialize<BackSave4DMessageVO>(datas.datas);
            // Any other status sends nothing.
            if (retdata.records.status == 1)
            {
                SendNotification("QCHomeUICommand", retdata, "QCHomeUI_SAVESUCCESS");
                SendNotification(SavePanelCommand.NAME, retdata, "SavePanel_SAVESUCCESS");
            }



        }
    }
}
