/*
 * On a code-0 avatar update reply, dispatches to PersonalDataCommand through the message manager,
 * with no body and the API path as the type; other codes dispatch nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using RALNOZA.Core.Manager;
public class AnalysisChangeavatarCommand : SimpleCommand
{
    public AnalysisChangeavatarCommand() : base()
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
            QCMessageManager.instance.Dispatch("PersonalDataCommand", null, "user/info/v1/avatar/update");    //修改个人头像


        }
    }
}
