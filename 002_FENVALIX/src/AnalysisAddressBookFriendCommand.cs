/*
 * Handles the address-book upload reply without checking its result code. It deserializes the
 * payload, converts it with Stores, opens the AddressBookFriend view, caches the converted list on
 * AppProxy, and then notifies the address-book command and the generic success channel.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core;
using RALNOZA.Core.Manager;
using UnityEngine;
public class AnalysisAddressBookFriendCommand : SimpleCommand
{
    public AnalysisAddressBookFriendCommand() : base()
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
        BackAddressBookFrienVO back = JsonHelper.DeSerialize<BackAddressBookFrienVO>(datas.datas);
        LocalBackAddressBookFriendVO getback = back.Stores();
        SendNotification("ui_show_view", "AddressBookFriend");



        AppProxy.instance.backAddressBookFriends = getback;
        SendNotification(AddressBookFriendCommand.NAME, getback, "AddressBookFriendMediatordata_change");
        SendNotification("net_api_succeed", back, "user/buddy/v1/address/book/upload");
    }
}
