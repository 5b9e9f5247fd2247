/*
 * Carries out the QR-code add-friend popup's actions and picks the action by the notification's
 * type, which the mediator sets to its own notification name. Back closes the popup. The
 * demonstration case closes the popup and opens the CheckApply view with a result object that
 * holds the app id and user id stored on the app proxy. The testScaning case passes the
 * notification body to the mediator's page.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class QRCodeAddFriendCommand : SimpleCommand
{
    public const string NAME = "QRCodeAddFriendCommand";
    #region 方法

    private QRCodeAddFriendMediator _mediator;
    /// <summary>
    /// Looked up by name on first use and kept on this command object; if no such mediator is
    /// registered it stays null and Execute returns early.
    /// </summary>
    public QRCodeAddFriendMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(QRCodeAddFriendMediator.NAME) as QRCodeAddFriendMediator;
            }
            return _mediator;
        }
    }
    private AppProxy _proxy;

    public AppProxy proxy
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
    /// <summary>
    /// Every case needs both the mediator and the proxy to be registered, even the back case, which
    /// uses neither of them.
    /// </summary>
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
            //返回
            case QRCodeAddFriendMediator.QRCODEADDFRIEND_BACK:
                {
                    //关闭QRCodeAddFriend界面
                    SendNotification("ui_remove_view", "QRCodeAddFriend", "LayerPopup");
                }
                break;
            case QRCodeAddFriendMediator.QRCODEADDFRIEND_DEMONSTRATION:
                {
                    
                    // The two ids are copied into a new object, which becomes the data of the view
                    // message that opens CheckApply.
                    SendQRCodeResultVO  qRCodeResultVO= new SendQRCodeResultVO();
                    qRCodeResultVO.appId = proxy.backqrcodeaddfriendvo.appId;
                    qRCodeResultVO.userId = proxy.backqrcodeaddfriendvo.userId;
                    //关闭QRCodeAddFriend界面
                    SendNotification("ui_remove_view", "QRCodeAddFriend", "LayerPopup");
                    
                    //跳转到申请来访好友界面
                    SendNotification("ui_show_view_data", new UIViewVO("CheckApply", "LayerUI", qRCodeResultVO));
                }
                break;
            case "testScaning":
                {
                    mediator.view.SetData(notification.Body);
                }
                break;
        }
    }
    #endregion
}
