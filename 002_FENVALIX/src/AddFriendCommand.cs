/*
 * Handles the add-friend screen's notifications by switching on the notification type. Some types
 * navigate to pages, some call SDKManager to scan, share or read the address book, and others send
 * requests through AppProxy. The mediator and proxies are fetched from the facade on first use and
 * cached in their fields. Execute returns at once when the mediator or AppProxy cannot be found. A
 * scanned QR result is checked against the current user's id before a friend request goes out.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using RALNOZA;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// 扫码添加朋友
/// </summary>
public class AddFriendCommand : SimpleCommand
{
    public new const string NAME = "AddFriendCommand";
    private static Dictionary<string, int> pl;
    private AddFriendMediator _mediator;
    public AddFriendMediator mediator
    {
        // Looked up on first access and cached. A failed lookup stays null and is tried again on
        // the next access, because ?? re-runs the lookup.
        get { return _mediator ?? (_mediator = Facade.RetrieveMediator(AddFriendMediator.NAME) as AddFriendMediator); }
    }
    private AppProxy _proxy;
    public AppProxy proxy
    {
        get { return _proxy ?? (_proxy = Facade.RetrieveProxy(AppProxy.NAME) as AppProxy); }
    }

    private AddFriendProxy _addfriendproxy;
    public AddFriendProxy addfriendproxy
    {
        get { return _addfriendproxy ?? (_addfriendproxy = Facade.RetrieveProxy(AddFriendProxy.NAME) as AddFriendProxy); }
    }
    public override void Execute(INotification notification)
    {
        if (mediator == null) return;
        if (proxy == null) return;
        switch (notification.Type)
        {
            case AddFriendMediator.BACK:
                SendNotification(UIMediator.UI_BACK_LAST_PAGE);
                break;
            case AddFriendMediator.MULTPLE:
                break;
            case AddFriendMediator.SEARCH:
                SendNotification(UIMediator.UI_SHOW_VIEW, AddFriendSearchPage.NAME, UIType.LAYER_POPUP);
                break;
            case AddFriendMediator.SWEEP:
                TMonoSingleton<SDKManager>.Instance.GetORInfo();
                DebugConsole.Log("打开相机扫一扫");
                break;
            case AddFriendMediator.WECHAT:
                ShareInfo shareInfo = new ShareInfo();
                shareInfo.platformType = cn.sharesdk.unity3d.PlatformType.WeChat;
                shareInfo.url = "https://share.example/share";
                shareInfo.title = "我家新装修了， 快来看看吧.....";
                shareInfo.text = "户型数字化、漫步示例家，下载App得示例币";
                TMonoSingleton<SDKManager>.Instance.ShareToThirdPlatform(shareInfo);
                break;
            case AddFriendMediator.SENDADDRESSBOOK:
                TMonoSingleton<SDKManager>.Instance.GetAddress();
                break;
            case AddFriendMediator.GETADDRESSBOOK:
                DebugConsole.Log(notification.Body as string);
                // The body is a comma-separated phone list from the address book. AddFriendProxy
                // turns it into a request object, and AppProxy sends that object.
                SendAddressBookFriendVO vo = addfriendproxy.GetphoneList(notification.Body as string);
                 proxy.Send_AddressBookFriend(vo);
                break;
            case AddFriendMediator.DATA_CHANGE:
                break;
            case "addfriendcodesmallbtn":
                // Shows the large code image and renders the current user's QR code into it.
                mediator.view.image.gameObject.SetActive(true);
                TSingleton<QRCodeCreat>.Instance.Btn_CreatQr(AppProxy.instance.getalluserinfoVO.qrCode, mediator.view.encoded, mediator.view.imageBig);
                break;
            case "addfriendcodebigbtn":
                mediator.view.image.gameObject.SetActive(false);
                break;
            case "addfriend_scanintresult":
                // The text before the first dash is treated as a user id. If it matches the
                // current user, a prompt is shown and nothing is sent; for example "42-abc" is
                // checked as "42". With no dash, dashIndex is -1 and the whole body is sent
                // without the check.
                int dashIndex = notification.Body.ToString().IndexOf("-");
                if (dashIndex >= 0 && notification.Body.ToString().Substring(0, dashIndex) == AppProxy.instance.getalluserinfoVO.userId)
                {
                    SendNotification(GlobalPromptMediator.NAME, "不能添加自己为好友");
                    return;
                }
                 proxy.Send_QRCodeAddFriend(notification.Body.ToString());
                break;
            default:
                break;
        }
    }
}
