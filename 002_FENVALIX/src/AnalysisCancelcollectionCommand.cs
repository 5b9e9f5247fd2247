/*
 * On a code-0 reply to the house collection update, notifies the house type collection command
 * with a null body; a null body or any other code is ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using RALNOZA.Core.Manager;
public class AnalysisCancelcollectionCommand : SimpleCommand
{
    public AnalysisCancelcollectionCommand() : base()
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
            SendNotification(HouseTypeCollectionCommand.NAME, null, "net_api_succeedbuild/user/v1/store/house/update");  //取消户型收藏
        }
    }
}
