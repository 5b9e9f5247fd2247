/*
 * Broadcasts the email change success message through the message manager when the reply code is
 * 0; a missing QCResultVO body or any other code is silently dropped.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using RALNOZA.Core.Manager;
public class AnalysisChangebindemailCommand : SimpleCommand
{
    public AnalysisChangebindemailCommand() : base()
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
            QCMessageManager.instance.Dispatch("net_api_succeeduser/info/v1/email/change");  //换绑邮箱

        }
    }
}
