/*
 * Handles a QR code add friend reply. The parsed data is stored on AppProxy, then the code
 * branches on its status. Status "1" opens the QRCodeAddFriend popup. Any other status copies the
 * fields into a friend record and opens the QFriendData view with it.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisQrcodeaddfriendCommand : SimpleCommand {

    public AnalysisQrcodeaddfriendCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;

        if (result.code == 0)
        {
            BackQRCodeAddFriendVO backDto=JsonHelper.DeSerialize<BackQRCodeAddFriendVO>(result.datas); 
            if(backDto==null)
                return;
            AppProxy appProxy=Facade.RetrieveProxy("AppProxy") as AppProxy;
            appProxy.backqrcodeaddfriendvo=backDto;
            DebugConsole.Log("好友状态-------------------->>>" + backDto.status);
            // The string "1" is compared exactly, so any other value, including null, takes the
            // friend record branch.
            if (backDto.status == "1")
            {
                // The view is shown before the command is notified with the data, in both
                // branches.
                QCFacade.instance.SendNotification("ui_show_view", "QRCodeAddFriend", "LayerPopup");
                QCFacade.instance.SendNotification("QRCodeAddFriendCommand", backDto, "testScaning");
              
            }
            else
            {
                // The record is built from the reply, not taken from AppProxy.backqfriend, which
                // stays as it was.
                BackQiFriendDataVO store = new BackQiFriendDataVO();
                store.buddyUid = backDto.uid;
                store.addr = backDto.address;
                store.buddyNode = backDto.node;
                // isCome and showMessage arrive as strings. int.Parse throws on null or
                // non-numeric text, which ends the command before any view opens.
                store.isCome = int.Parse(backDto.isCome);
                store.showMessage = int.Parse(backDto.showMessage);
                store.buddyNickName = backDto.nickName;
                store.buddyAvatar = backDto.avatar;
                store.buddyAppId = backDto.appId;
                store.buddyUserId = backDto.userId;
                QCFacade.instance.SendNotification("ui_show_view", "QFriendData", "LayerUI");
                QCFacade.instance.SendNotification("QFriendDataCommand", store, "QFriendDataMediatordata_change");
            }
           

        }


    }
}
