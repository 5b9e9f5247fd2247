/*
 * Links ChatPage to ChatCommand. Five of the events it listens for are re-sent as a notification
 * named ChatCommand.NAME, with the event name as Type. Incoming message bubbles, time bubbles, and
 * the partner's name and app are applied to the page directly. The view property casts the view
 * component to ChatPage, so it is null for any other component.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 聊天Mediator
/// </summary>
public class ChatMediator : Mediator
{
    //注册ChatMediator时指定的唯一标识名
    public new const string NAME = "ChatMediator";
    //退出按钮点击
    public const string BACKUP = "ChatMediatorBackUp";
    //更改item的好友名称
    public const string CHANGEUSERNAME = "ChatMediatorChangeUserName";
    //本地message可以发送
    public const string SEED_CHAT_MESSAGE = "ChatMediatorSeedChatMessage";

    //收到消息
    public const string RECEIVE_CHAT_MESSAGE = "ChatMediatorReceiveChatMessage";

    //显示时间
    public const string SHOW_CHAT_TIME = "ChatMediatorShowChatTime";

    //消息返回处理
    public const string SEED_CHAT_MESSAGE_CALLBACK = "ChatMediatorSeedChatMessageCallback";
    //网络数据返回处理
    public const string RECEIVE_CHAT_MESSAGE_CALLBACK = "ChatMediatorReceiveChatMessageCallback";
    //从相册查询图片
    public const string IM_PHOTOALBUM_IMAGE = "ChatMediatorIMPhotoAlbumImage";
    //获取照片大小
    public const string IM_GET_IMAGE_ZOOM = "ChatMediatorIMGetImageZoom";
    
    
    public ChatMediator(string mediatorName = null, object viewComponent = null)
        : base(mediatorName, viewComponent)
    {

    }

    public override System.Collections.Generic.IList<string> ListNotificationInterests()
    {
        // Only names listed here reach HandleNotification.
        return new List<string>()
        {
            BACKUP,
            SEED_CHAT_MESSAGE,
            RECEIVE_CHAT_MESSAGE,
            SEED_CHAT_MESSAGE_CALLBACK,
            RECEIVE_CHAT_MESSAGE_CALLBACK,
            CHANGEUSERNAME,
            IM_PHOTOALBUM_IMAGE,
            IM_GET_IMAGE_ZOOM,
            SHOW_CHAT_TIME
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case BACKUP:
                SendNotification(ChatCommand.NAME, notification.Body, BACKUP);
                break;
            case SEED_CHAT_MESSAGE:
                SendNotification(ChatCommand.NAME, notification.Body, SEED_CHAT_MESSAGE);
                break;
            case RECEIVE_CHAT_MESSAGE:
                // A body that is not a BackNimMessageVO reaches the page as null.
                view.ShowChatBubbles(notification.Body as BackNimMessageVO);
                break;
            case SEED_CHAT_MESSAGE_CALLBACK:
                // The body is dropped here; ChatCommand reads the outgoing data from AppProxy
                // instead.
                SendNotification(ChatCommand.NAME, null, SEED_CHAT_MESSAGE_CALLBACK);
                break;
            case RECEIVE_CHAT_MESSAGE_CALLBACK:
                SendNotification(ChatCommand.NAME, notification.Body, RECEIVE_CHAT_MESSAGE_CALLBACK);
                break;
            case IM_PHOTOALBUM_IMAGE:
                SendNotification(ChatCommand.NAME, notification.Body, IM_PHOTOALBUM_IMAGE);
                break;
            case CHANGEUSERNAME:
                // AppProxy is fetched on each of these events, and if it is missing the next line
                // throws.
                AppProxy proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
                view.ChangeUserInfo(proxy.WYIM_Need_FriendData.nickName, proxy.WYIM_Need_FriendData.BeLongApp);
                break;
            case SHOW_CHAT_TIME:
                // A null body throws here, because ToString is called on it.
                view.ShowTimeBubbles(notification.Body.ToString());
                break;
        }
    }

    #region 组件对象引用

    public new ChatPage view
    {
        get { return (ViewComponent as ChatPage); }
    }

    #endregion
}
