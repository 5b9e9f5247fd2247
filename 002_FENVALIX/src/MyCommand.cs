/*
 * Handles the personal-center page's actions, which MyMediator sends with the original event name
 * in the notification Type. Most buttons become ui_show_view requests naming the target page. The
 * scan button calls the SDK, and the nav button opens a map at the user's saved coordinates. A
 * scan result is checked and then sent to AppProxy as a friend request.
 */
using UnityEngine;
using RALNOZA.Core.Manager;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class MyCommand : SimpleCommand
{
	public const string NAME = "MyCommand";

    private MyMediator _mediator;
    public MyMediator mediator
    {
        get {
            if (_mediator == null)
                _mediator = Facade.RetrieveMediator(MyMediator.NAME) as MyMediator;
            return _mediator;
        }
    }

    private AppProxy _proxy;
    public AppProxy proxy
    {
        get{
            if (this._proxy == null)
                this._proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            return _proxy;
        }
    }

    public override void Execute(INotification notification)
    {
        if (mediator == null)
            return;
        if (proxy == null)
            return;
        switch (notification.Type)
        {
            case MyMediator.MY_ARROWBTN_CLICK:
                SendNotification("ui_show_view", "PersonalData");
                break;
            case MyMediator.MY_MYASSETSBTN_CLICK:
                SendNotification("ui_show_view", "MyAssets");
                break;
            case MyMediator.MY_MYCOLLECTIONBTN_CLICK:
                SendNotification("ui_show_view", "MyCollection");
                break;
            case MyMediator.MY_MYORDERBTN_CLICK:
                SendNotification("ui_show_view", "MyPlan");
                break;
            case MyMediator.MY_MYQC4DBTN_CLICK:
                SendNotification("ui_show_view", "QFourD");
                break;
            case MyMediator.MY_MYSETTINGBTN_CLICK:
                SendNotification("ui_show_view", "MySetting");
                break;
            case MyMediator.MY_SERVICEBTN_CLICK:
                SendNotification("ui_show_view", "ContactUs");
                break;
            case MyMediator.MY_USERHELPBTN_CLICK:
                SendNotification("ui_show_view", "UserHelp");
                break;
            case MyMediator.MY_SCANBTN_CLICK:
                SDKManager.Instance.GetORInfo();
                break;
            case MyMediator.MY_NAVBTN_CLICK:
                // Opens the map only when isSet is 1 and at least one of longitude or latitude is
                // not negative. The data passed to the map is the string "longitude,latitude".
                if(proxy.getalluserinfoVO.isSet == 1)
                    if (proxy.getalluserinfoVO.longitude >=0 || proxy.getalluserinfoVO.latitude >= 0)
                        SendNotification("ui_show_view_data", new UIViewVO("NavMap", "LayerUI", proxy.getalluserinfoVO.longitude + "," + proxy.getalluserinfoVO.latitude));
                break;
            case MyMediator.SCANING_RESULT:
                // A usable code must be non-empty and contain '-'. The text before the first '-'
                // is treated as a user id.
                if(string.IsNullOrEmpty(notification.Body.ToString()) || notification.Body.ToString().IndexOf("-") < 0)
                {
                    SendNotification("GlobalPromptMediator", "此二维码未能识别");
                    return;
                }

                // For a body of "42-abc" the prefix is "42". If that equals the current user's id,
                // the request stops here with a prompt.
                if (notification.Body.ToString().Substring(0, notification.Body.ToString().IndexOf("-")) == AppProxy.instance.getalluserinfoVO.userId)
                {
                    SendNotification("GlobalPromptMediator", "不能添加自己为好友");
                    return;
                }
                // The whole scanned text is passed on, not only the id prefix.
                proxy.Send_QRCodeAddFriend(notification.Body.ToString());
                break;
        }
    }
}
