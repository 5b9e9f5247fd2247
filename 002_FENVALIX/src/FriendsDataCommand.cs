/*
 * Carries out the friend profile page's requests, which its mediator passes on, by switching on
 * the notification type. Back and send message both return to the previous page. Settings opens
 * the QFriendData view with the buddy user id. A profile change fills the page either from the
 * friend record or from the current user's info, chosen by an IcoLeft or IcoRight body.
 */
using UnityEngine;
using RALNOZA.Core.Manager.Resource;

public class FriendsDataCommand : PureMVC.Patterns.SimpleCommand {

	public new const string NAME = "FriendsDataCommand";
    private FriendsDataMediator _mediator;
	/// <summary>
	/// 通过注册名称获取 Mediator
	/// </summary>
	public FriendsDataMediator mediator { 
		get{ 
			if (_mediator == null) {
				// Looked up once per command instance and cached; nothing runs if the mediator or
				// the proxy is not registered.
				_mediator = Facade.RetrieveMediator (FriendsDataMediator.NAME) as FriendsDataMediator; 
			}
			return _mediator; 
		} 
	}
    private AppProxy _proxy;
	/// <summary>
	/// 获取Proxy
	/// </summary>
	public AppProxy proxy { 
		get{ 
			if (_proxy == null) {
				_proxy = Facade.RetrieveProxy (AppProxy.NAME) as AppProxy; 
			}
			return _proxy; 
		} 
	}

    // 具体业务处理
    public override void Execute(PureMVC.Interfaces.INotification notification)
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
            case FriendsDataMediator.BACKBUTTON:
                SendNotification("ui_back_last_page");
                break;
            case FriendsDataMediator.SENDMESSAGE:
                SendNotification("ui_back_last_page");
                break;
            case FriendsDataMediator.SEETINGBUTTON:
                // Reads the buddy id from the AppProxy singleton instead of from the proxy
                // property.
                UIViewVO data = new UIViewVO("QFriendData", "LayerUI", AppProxy.instance.WYIM_Need_FriendData.buddyUserId);
                SendNotification("ui_show_view_data", data);
                break;
            case FriendsDataMediator.CHANGE_FRIEND_INFO:
                string str = notification.Body.ToString();
                if (str.Equals("IcoLeft"))
                {
                    // Sprite loading is handed to the resource manager with the page's icon Image
                    // as its target, while the text fields are set directly.
                    TMonoSingleton<QCResourceManager>.Instance.SetSprite(ToolHelp.GetTextruePath(proxy.WYIM_Need_FriendData.avatar), mediator.view.ChangeUserIcon, false);
                    mediator.view.ChangeUserName(proxy.WYIM_Need_FriendData.nickName);
                    mediator.view.ChangeId(proxy.WYIM_Need_FriendData.id);
                    mediator.view.ChangeUserIdentity(proxy.WYIM_Need_FriendData.BeLongApp);
                    // An empty address hides the page's map image.
                    mediator.view.ChangeUserAddress(string.Empty);
                }
                else if (str.Equals("IcoRight"))
                {
                    // This case shows uid and the stored address, and leaves the identity text
                    // unchanged.
                    TMonoSingleton<QCResourceManager>.Instance.SetSprite(ToolHelp.GetTextruePath(proxy.getalluserinfoVO.avatar), mediator.view.ChangeUserIcon, false);
                    mediator.view.ChangeUserName(proxy.getalluserinfoVO.nickName);
                    mediator.view.ChangeId(proxy.getalluserinfoVO.uid);
                    mediator.view.ChangeUserAddress(proxy.getalluserinfoVO.addr);
                }
                break;
        }

    }
}
