/*
 * Handles the buddy-list reply without checking its result code. It deserializes the payload,
 * converts it with Stores, opens the NewQiFriend view, caches the converted data on the AppProxy
 * singleton, and then notifies the new-friend command and the generic success channel.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core;
using RALNOZA.Core.Manager;
using UnityEngine;
public class AnalysisAddNewFriendCommand : SimpleCommand
{
    public AnalysisAddNewFriendCommand() : base()
    {

    }
    public override void Execute(INotification notification)
    {
        QCResultVO datas = notification.Body as QCResultVO;
        if (datas == null)
        {
            return;
        }
        DebugConsole.Log(datas.datas);
        BackBackAddNewQiFriendsVO back = JsonHelper.DeSerialize<BackBackAddNewQiFriendsVO>(datas.datas);
        LocalBackAddNewQiFriendsVO getback = back.Stores();
        SendNotification("ui_show_view", "NewQiFriend");



        // The data is cached before the data-change notice, so a handler that reads AppProxy
        // during that notice sees the new list.
        AppProxy.instance.backAddNewQiFriends = getback;
        SendNotification(NewQiFriendCommand.NAME, getback, "NewQiFriendMediatordata_change");
        SendNotification("net_api_succeed", back, "user/buddy/v1/list");
    }
}
