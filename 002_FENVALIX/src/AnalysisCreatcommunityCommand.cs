/*
 * After a code-0 village creation reply, parses the payload and passes only the new villageId, not
 * the whole reply object, to the create-community command with the type CreatSucces.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using RALNOZA.Core.Manager;
public class AnalysisCreatcommunityCommand : SimpleCommand
{
    public AnalysisCreatcommunityCommand() : base()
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
            BackCommunityCreatCommunityVO retdata = JsonHelper.DeSerialize<BackCommunityCreatCommunityVO>(datas.datas);
            SendNotification(CommunityCreatCommunityCommand.NAME, retdata.villageId, "CreatSucces");  //创建小区



        }
    }
}
