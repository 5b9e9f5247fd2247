/*
 * Handles chat actions that ChatMediator forwards with the original event name as the notification
 * Type. It reads the current user, the chat partner and pending image data from the cached
 * AppProxy, and returns silently if the mediator or proxy is missing. Depending on Type it goes
 * back a page, sends text or 4D content through NimSDKManager, or fills avatars on local and
 * incoming messages. It can also ask NimImageHelper to size an album picture, or send an image and
 * append it to the partner's conversation through NimManager.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine.UI;
using RALNOZA.Core.Manager;

public class ChatCommand : SimpleCommand
{
    //注册ChatCommand时指定的唯一标识名
    public new const string NAME = "ChatCommand";

    private ChatMessageContent messageContent;

    private NIMIMMessageWrite mmWrite;

    private ChatMediator _mediator;
    private AppProxy _proxy;
    public new ChatMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(ChatMediator.NAME) as ChatMediator;
            }
            return _mediator;
        }
    }
    public new AppProxy proxy
    {
        get
        {
            if (_proxy == null)
            {
                _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            }
            return _proxy;
        }
    }

    public override void Execute(INotification notification)
    {
        if (mediator == null)
        {
            return;
        }
        if (proxy == null)
        {
            return;
        }
        switch (notification.Type)
        {
            case ChatMediator.BACKUP:
                SendNotification("ui_back_last_page");
                break;
            case ChatMediator.SEED_CHAT_MESSAGE:
                // Sending for this Type happens after the switch, in the Type check at the end of
                // Execute.
                break;
            case ChatMediator.SEED_CHAT_MESSAGE_CALLBACK:
                // Builds a message timestamped now, copying proxy image data only when the proxy's
                // current type is image. The result is kept in the messageContent field.
                messageContent = new ChatMessageContent();
              
                NIM.NIMImageMessage nIMImageMessage = new NIM.NIMImageMessage();
                nIMImageMessage.TimeStamp = UnityUtilTools.GetNowMilliseconds();

                NIM.NIMMessageType nIMMessageType = proxy.NimMessageType;
                switch (nIMMessageType)
                {
                    case NIM.NIMMessageType.kNIMMessageTypeImage:
                        messageContent.imageData = proxy.WYIM_ImageData;
                        break;

                    default:
                        break;
                }

                messageContent.messageType = nIMMessageType;
                messageContent.avatar = proxy.getalluserinfoVO.avatar;
                messageContent.nimIMMessage = nIMImageMessage;
                break;
            case ChatMediator.RECEIVE_CHAT_MESSAGE_CALLBACK:
                messageContent = new ChatMessageContent();
                // The body is changed in place, so its sender sees the avatar. A body that is not
                // a ChatMessageContent becomes null, and the next line throws.
                messageContent = notification.Body as ChatMessageContent;
                // ITEM_LEFT gets the friend's avatar, ITEM_RIGHT gets the signed-in user's, and
                // any other type keeps its existing avatar.
                if (messageContent.chatItemType == ChatItemType.ITEM_LEFT)
                {
                    messageContent.avatar = proxy.WYIM_Need_FriendData.avatar;
                }
                else if (messageContent.chatItemType == ChatItemType.ITEM_RIGHT)
                {
                    messageContent.avatar = proxy.getalluserinfoVO.avatar;
                }
                break;
            case ChatMediator.IM_PHOTOALBUM_IMAGE:
                BackPhotoAlbumImageVO imageData = notification.Body as BackPhotoAlbumImageVO;
      
                NimImageHelper.Instance.GetImageSize(imageData.ImagePath,imageData.ImageData);
                break;
            case ChatMediator.IM_GET_IMAGE_ZOOM:
                ChatImageData m_chatImage = new ChatImageData();
                // Copies the pending image's fields into a new object, which both the send call
                // and the appended entry use.
                m_chatImage.imgWidth = proxy.WYIM_ImageData.imgWidth;
                m_chatImage.imgHeight = proxy.WYIM_ImageData.imgHeight;
                m_chatImage.imgPath = proxy.WYIM_ImageData.imgPath;
                m_chatImage.imgData = proxy.WYIM_ImageData.imgData;
         
                proxy.WYIM_OnSendImageMessage(m_chatImage);

                mmWrite = new NIMIMMessageWrite();

                NIM.NIMImageMessage nIMImage = new NIM.NIMImageMessage();
                nIMImage.MessageType = NIM.NIMMessageType.kNIMMessageTypeImage;
                nIMImage.LocalFilePath = string.Empty;
                nIMImage.TimeStamp = UnityUtilTools.GetNowMilliseconds();

                mmWrite.NIMIMMessage = nIMImage;
                mmWrite.imgData = m_chatImage;
                mmWrite.isServerImage = false;

                mmWrite.ChatItemType = ChatItemType.ITEM_RIGHT;
    
                // Appended to the conversation keyed by the partner's buddyUserId.
                NimManager.Instance.OnMessageAdditional(proxy.WYIM_Need_FriendData.buddyUserId, mmWrite);
      
                break;
            default:
                break;
        }

        if (notification.Type == ChatMediator.SEED_CHAT_MESSAGE)
        {
            SendChatMessageVO sendMessageVO = notification.Body as SendChatMessageVO;
            // Text and 4D go to the partner's buddyUserId, while Image and any other type send
            // nothing here. A body that is not a SendChatMessageVO makes this switch throw.
            switch (sendMessageVO.messageType)
            {
                case NimMessageType.Text:
                    NimSDKManager.Instance.SendMessager("text", proxy.WYIM_Need_FriendData.buddyUserId, sendMessageVO.data);
                    break;
                case NimMessageType.Image:
                    break;
                case NimMessageType.Msg4D:
                    NimSDKManager.Instance.SendMessager("4D", proxy.WYIM_Need_FriendData.buddyUserId, sendMessageVO.data);
                    break;
            }
        }
    }
}
