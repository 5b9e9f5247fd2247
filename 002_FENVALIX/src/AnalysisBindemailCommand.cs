/*
 * Turns a successful email-bind reply (code 0) into a single broadcast through the message
 * manager; a null body or a non-zero code dispatches nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using RALNOZA.Core.Manager;
public class AnalysisBindemailCommand : SimpleCommand
{
    public AnalysisBindemailCommand() : base()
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
            QCMessageManager.instance.Dispatch("net_api_succeeduser/info/v1/email/bind");  //绑定邮箱

        }
    }
}
