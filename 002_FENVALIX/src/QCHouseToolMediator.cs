/*
 * Relays house tool notifications to QCHouseToolCommand. PureMVC delivers each name in
 * ListNotificationInterests to HandleNotification. Most names are then re-sent as a notification
 * named QCHouseToolCommand.NAME, with the original name as its Type and usually the original body,
 * so the command can switch on the Type. The view-enter event is handled here instead: it calls
 * Init on the attached QCHouseToolPage when its Type names this mediator, and that Init dispatches
 * QCHouseTool_2DAnd3D back through here. A new message needs both an interest entry and a switch
 * case.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class QCHouseToolMediator : Mediator
{
    // 消息
    public const string QCHouseTool_2DAnd3D = "QCHouseTool_2DAnd3D";

    public const string QCHouseTool_DoBeforeEntering = "QCHouseTool_DoBeforeEntering";

    public const string QCHouseTool_DoBeforeLeaving = "QCHouseTool_DoBeforeLeaving";

    public const string QCHouseTool_SetCurrentState = "QCHouseTool_SetCurrentState";
    public const string QCHouseTool_ChangeState = "QCHouseTool_ChangeState";

    public const string QCHouseTool_SendMessage1 = "QCHouseTool_SendMessage1";
    public const string QCHouseTool_UploadPosData = "QCHouseTool_UploadPosData";
    public const string QCHouseTool_GetFriendData = "QCHouseTool_GetFriendData";
    public const string QCHouseTool_CallTimeout = "QCHouseTool_CallTimeout";

    // 名称
    public new const string NAME = "QCHouseToolMediator";

    /// <summary>
    /// Both arguments default to null; the base Mediator keeps the name and the view component that
    /// the view property casts.
    /// </summary>
    public QCHouseToolMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }
    
    /// <summary>
    /// The returned list decides which names PureMVC routes to HandleNotification, so a switch case
    /// without an entry here is never reached.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>()
        {
            UIViewBase.EVENT_VIEW_ENTER,
            
            QCHouseTool_2DAnd3D,
            QCHouseTool_ChangeState,
            QCHouseTool_SetCurrentState,
            
            "net_api_succeedmessage/living/v1/wait/get",
            QCHouseTool_GetFriendData,
            QCHouseTool_CallTimeout,
            
            QCHouseTool_SendMessage1,

            "CMD_TYPE_0",
            "CMD_TYPE_-2",
            "CMD_TYPE_1",

            "CMD_TYPE_100",
            "CMD_TYPE_101",
            "CMD_TYPE_102",

            "CMD_TYPE_110",
            "CMD_TYPE_111",
            "CMD_TYPE_112",
            "CMD_TYPE_113",


            "CMD_TYPE_200",
            "CMD_TYPE_202",
            "CMD_TYPE_218",
            
            QCHouseTool_UploadPosData
        };
    }
    
    public override void HandleNotification(INotification notification)
    {
        // The switch keys on Name; the Type of an incoming notification is read only in the
        // view-enter case.
        string type = notification.Name;
        switch (type)
	    {	
            // 页面进入
            case UIViewBase.EVENT_VIEW_ENTER:
                // 从其它界面跳转过来时，进入这个界面需要执行某些操作
                if (notification.Type == QCHouseToolMediator.NAME)
                {
                    DebugConsole.LogWarning("__________________________");
                    // Init runs only when the view-enter Type equals this mediator's NAME, so
                    // entering other pages does not re-trigger the 2D/3D request.
                    view.Init();
                }
                break;            
            case QCHouseToolMediator.QCHouseTool_2DAnd3D:
                // 向服务器发送数据
                SendNotification(QCHouseToolCommand.NAME, null, QCHouseToolMediator.QCHouseTool_2DAnd3D);
                break;
            case QCHouseToolMediator.QCHouseTool_ChangeState:
                // ChangeState and SetCurrentState pass their bodies through unchanged, and the
                // command receives them as its notification body.
                SendNotification(QCHouseToolCommand.NAME, notification.Body, QCHouseToolMediator.QCHouseTool_ChangeState);
                break;
            case QCHouseToolMediator.QCHouseTool_SetCurrentState:
                SendNotification(QCHouseToolCommand.NAME, notification.Body, QCHouseToolMediator.QCHouseTool_SetCurrentState);
                break;
            // Each CMD_TYPE case re-sends its own name as the Type with the body intact. The names
            // are plain strings, so a match needs the exact text, including the minus sign in
            // CMD_TYPE_-2.
            case "CMD_TYPE_0":
                SendNotification(QCHouseToolCommand.NAME, notification.Body, "CMD_TYPE_0");
                break;
            case "CMD_TYPE_1":
                SendNotification(QCHouseToolCommand.NAME, notification.Body, "CMD_TYPE_1");
                break;
            case "CMD_TYPE_-2":
                SendNotification(QCHouseToolCommand.NAME, notification.Body, "CMD_TYPE_-2");
                break;
            case "CMD_TYPE_100":
                SendNotification(QCHouseToolCommand.NAME, notification.Body, "CMD_TYPE_100");
                break;
            case "CMD_TYPE_101":
                SendNotification(QCHouseToolCommand.NAME, notification.Body, "CMD_TYPE_101");
                break;
            case "CMD_TYPE_102":
                SendNotification(QCHouseToolCommand.NAME, notification.Body, "CMD_TYPE_102");
                break;
            case "CMD_TYPE_110":
                SendNotification(QCHouseToolCommand.NAME, notification.Body, "CMD_TYPE_110");
                break;
            case "CMD_TYPE_111":
                SendNotification(QCHouseToolCommand.NAME, notification.Body, "CMD_TYPE_111");
                break;
            case "CMD_TYPE_112":
                SendNotification(QCHouseToolCommand.NAME, notification.Body, "CMD_TYPE_112");
                break;
            case "CMD_TYPE_113":
                SendNotification(QCHouseToolCommand.NAME, notification.Body, "CMD_TYPE_113");
                break;
            case "CMD_TYPE_200":
                SendNotification(QCHouseToolCommand.NAME, notification.Body, "CMD_TYPE_200");
                break;
            case "CMD_TYPE_202":
                SendNotification(QCHouseToolCommand.NAME, notification.Body, "CMD_TYPE_202");
                break;
            // 测试方法
            case QCHouseToolMediator.QCHouseTool_SendMessage1:
                // 向服务器发送数据
                SendNotification(QCHouseToolCommand.NAME, notification.Body, QCHouseTool_SendMessage1);
                break;
            case QCHouseTool_UploadPosData:
                SendNotification(QCHouseToolCommand.NAME, notification.Body, QCHouseTool_UploadPosData);
				break;
            // 服务器返回数据
    		case "net_api_succeedmessage/living/v1/wait/get":
                break;
            case QCHouseTool_GetFriendData:
                SendNotification(QCHouseToolCommand.NAME, notification.Body, QCHouseTool_GetFriendData);
                break;
            case QCHouseTool_CallTimeout:
                // A null body is sent, so any body that came with the timeout is dropped and the
                // command sees only the Type.
                SendNotification(QCHouseToolCommand.NAME, null, QCHouseTool_CallTimeout);
                break;
            case "CMD_TYPE_218":
                SendNotification(QCHouseToolCommand.NAME, notification.Body, "CMD_TYPE_218");
                break;
            default:
				break;
        }

    }
    /// <summary>
    /// Yields null when there is no view component or it is not a QCHouseToolPage, so the
    /// view-enter case needs this mediator created with a QCHouseToolPage as its view component.
    /// </summary>
    public QCHouseToolPage view
    {
        get { return ViewComponent as QCHouseToolPage; }
    }
}
