/*
 * Relays the popup's back and demonstration notifications to QRCodeAddFriendCommand. It sends the
 * command's NAME with a null body and the original notification name as the type, and the command
 * branches on that type. When it hears view_enter_event, it sends a ShowNagationVO built from
 * false and the My tab to the navigation command.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class QRCodeAddFriendMediator : Mediator
{
    #region  定义
    public new const string NAME = "QRCodeAddFriendMediator";
    public const string QRCODEADDFRIEND_BACK = "qrcodeaddfriend_back";
    public const string QRCODEADDFRIEND_DEMONSTRATION = "qrcodeaddfriend_demonstration";
    #endregion


    #region 方法
    /// <summary>
    /// The name is passed straight to the base class; the command finds this mediator by NAME, so
    /// it must be registered under that name for the command to act.
    /// </summary>
    public QRCodeAddFriendMediator(string mediatorName = null, object viewComponent = null)
        : base(mediatorName, viewComponent)
    { 


    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            QRCODEADDFRIEND_BACK,
            QRCODEADDFRIEND_DEMONSTRATION,
            "view_enter_event",
        };
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {


        switch (notification.Name)
        {
            //返回
            case QRCODEADDFRIEND_BACK:
                {
                    SendNotification(QRCodeAddFriendCommand.NAME, null, QRCODEADDFRIEND_BACK);
                }
                break;
            case QRCODEADDFRIEND_DEMONSTRATION:
                {
                    SendNotification(QRCodeAddFriendCommand.NAME, null, QRCODEADDFRIEND_DEMONSTRATION);
                }
                break;
            case "view_enter_event":
                {

                    ShowNagationVO sendData = new ShowNagationVO(false,NagationTab.MyTab);
                    SendNotification("NagationCommand", sendData, "NagationMediatorchange_data");
                }
                break;
        }


    }
    #endregion


    /// <summary>
    /// Gives null when the view component is not a QRCodeAddFriendPage, because of the as-cast.
    /// </summary>
    public QRCodeAddFriendPage view
    {
        get { return ViewComponent as QRCodeAddFriendPage; }
    }
}
