/*
 * Connects QCLoginPage to QCLoginCommand. The page's button handlers dispatch the click constants,
 * and the net_api success names arrive as further notifications. Each name handled here is re-sent
 * as a notification named QCLoginCommand.NAME, with the original name as its Type. Only the
 * dropdown tip keeps its body; every other case passes null. View-enter also clears the page
 * inputs before the command checks for auto login.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class QCLoginMediator : Mediator
{
    // 消息
    public const string QCLOGIN_ONLOGINBTN_CLICK = "qclogin_onloginbtn_click";

    public const string QCLOGIN_ONREGISTBTN_CLICK = "qclogin_onregistbtn_click";

    public const string QCLOGIN_ONVERIFICATIONCODELOGINBTN_CLICK = "qclogin_onverificationcodeloginbtn_click";

    public const string QCLOGIN_ONFORGETPASSWORDBTN_CLICK = "qclogin_onforgetpasswordbtn_click";

    public const string QCLOGIN_ONQQLOGINBTN_CLICK = "qclogin_onqqloginbtn_click";

    public const string QCLOGIN_ONWECHATBTN_CLICK = "qclogin_onwechatbtn_click";

    /// <summary>
    /// This value does not follow the btn_click pattern of its neighbours, so match it through the
    /// constant rather than a typed string.
    /// </summary>
    public const string QCLOGIN_ONSINALOGINBTN_CLICK = "qclogin_onsinalogin_click";

    public const string QCLOGIN_PAY_CLICK = "qclogin_pay_click";

    public const string CHANGETEL_DROPDOWN_TIPS = "changetel_dropdown_tips";

    // 名称
    public new const string NAME = "QCLoginMediator";

    public QCLoginMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }
    
    /// <summary>
    /// Only the names listed here reach HandleNotification; the three net_api entries are reply
    /// names that the command reacts to.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>()
        {
            QCLOGIN_ONLOGINBTN_CLICK,
            QCLOGIN_ONREGISTBTN_CLICK,
            QCLOGIN_ONVERIFICATIONCODELOGINBTN_CLICK,
            QCLOGIN_ONFORGETPASSWORDBTN_CLICK,
            QCLOGIN_ONQQLOGINBTN_CLICK,
            QCLOGIN_ONWECHATBTN_CLICK,
            QCLOGIN_ONSINALOGINBTN_CLICK,
            QCLOGIN_PAY_CLICK,
            CHANGETEL_DROPDOWN_TIPS,
            UIViewBase.EVENT_VIEW_ENTER,
            "net_api_succeeduser/login/v1/account/pwd/login",
            "net_api_succeeduser/register/v1/third/register",
            "net_api_succeedbuild/user/v1/info/get"
        };
    }
    
    public override void HandleNotification(INotification notification)
    {
        string type = notification.Name;
        switch (type)
        {	
            // Click cases forward a null body, because the command reads the input straight from
            // the page through this mediator's view.
            case QCLOGIN_ONLOGINBTN_CLICK:
                SendNotification(QCLoginCommand.NAME, null, QCLOGIN_ONLOGINBTN_CLICK);
                break;

            case QCLOGIN_ONREGISTBTN_CLICK:
                SendNotification(QCLoginCommand.NAME, null, QCLOGIN_ONREGISTBTN_CLICK);
                break;
            case QCLOGIN_ONVERIFICATIONCODELOGINBTN_CLICK:
                SendNotification(QCLoginCommand.NAME, null, QCLOGIN_ONVERIFICATIONCODELOGINBTN_CLICK);
                break;
            case QCLOGIN_ONFORGETPASSWORDBTN_CLICK:
                SendNotification(QCLoginCommand.NAME, null, QCLOGIN_ONFORGETPASSWORDBTN_CLICK);
                break;
            case QCLOGIN_ONQQLOGINBTN_CLICK:
                SendNotification(QCLoginCommand.NAME, null, QCLOGIN_ONQQLOGINBTN_CLICK);
                break;
            case QCLOGIN_ONWECHATBTN_CLICK:
                SendNotification(QCLoginCommand.NAME, null, QCLOGIN_ONWECHATBTN_CLICK);
                break;
            case QCLOGIN_ONSINALOGINBTN_CLICK:
                SendNotification(QCLoginCommand.NAME, null, QCLOGIN_ONSINALOGINBTN_CLICK);
                break;
            // Runs on any view-enter notification, whatever its Type: the inputs are cleared
            // first, then the command may start auto login.
            case UIViewBase.EVENT_VIEW_ENTER:
                view.RefreshUI();
                SendNotification(QCLoginCommand.NAME, null, UIViewBase.EVENT_VIEW_ENTER);
                break;
            case QCLOGIN_PAY_CLICK:
                SendNotification(QCLoginCommand.NAME,null, QCLOGIN_PAY_CLICK);
                break;
            case CHANGETEL_DROPDOWN_TIPS:
                // The body holds the prompt text built by QCLoginPage and is passed through
                // unchanged.
                SendNotification(QCLoginCommand.NAME, notification.Body, CHANGETEL_DROPDOWN_TIPS);
                break;
            case "net_api_succeeduser/login/v1/account/pwd/login":
                SendNotification(QCLoginCommand.NAME, null, "net_api_succeeduser/login/v1/account/pwd/login");
                break;
            case "net_api_succeeduser/register/v1/third/register":
                SendNotification(QCLoginCommand.NAME, null, "net_api_succeeduser/register/v1/third/register");
                break;
            case "net_api_succeedbuild/user/v1/info/get":
                SendNotification(QCLoginCommand.NAME, null, "net_api_succeedbuild/user/v1/info/get");
                break;
            default:
                break;
        }
    }
    
    /// <summary>
    /// Null when the view component is missing or is not a QCLoginPage; QCLoginCommand reads the
    /// input fields through this property.
    /// </summary>
    public QCLoginPage view
    {
        get { return ViewComponent as QCLoginPage; }
    }
}
