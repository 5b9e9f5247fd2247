/*
 * Connects the verification-code login page to QCVerificationCodeLoginCommand inside PureMVC. It
 * subscribes to the page's click names, the dropdown-tip name, the code-request name and two
 * server-success names. Each one is re-sent under the command's name with the original name as the
 * type so the command can branch on it. Only the view-enter event is handled here, by initializing
 * the page. The mediator keeps no state of its own and reaches the page through the view property,
 * cast from the view component.
 */
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using UnityEngine;

public class QCVerificationCodeLoginMediator : Mediator
{
    public new const string NAME = "QCVerificationCodeLoginMediator";
    public const string QCVERIFICATIONCODELOGIN_ONLOGINBTN_CLICK = "qcverificationcodelogin_onloginbtn_click";
    public const string QCVERIFICATIONCODELOGIN_ONREGISTBTN_CLICK = "qcverificationcodelogin_onregistbtn_click";
    public const string QCVERIFICATIONCODELOGIN_ONCOMMONLOGINBTN_CLICK = "qcverificationcodelogin_oncommonloginbtn_click";
    public const string QCVERIFICATIONCODELOGIN_ONQQLOGINBTN_CLICK = "qcverificationcodelogin_onqqloginbtn_click";
    public const string QCVERIFICATIONCODELOGIN_ONWECHATBTN_CLICK = "qcverificationcodelogin_onwechatbtn_click";
    public const string QCVERIFICATIONCODELOGIN_ONSINALOGINBTN_CLICK = "qcverificationcodelogin_onsinalogin_click";
    public const string QCVERIFICATIONCODELOGIN_ONGETCODEBTN_CLICK = "qcverificationcodelogin_ongetcodebtn_click";
    /// <summary>
    /// Same string as QCTelRegistMediator.CHANGETEL_DROPDOWN_TIPS; a tip sent under it reaches
    /// every registered mediator that lists it.
    /// </summary>
    public const string CHANGETEL_DROPDOWN_TIPS = "changetel_dropdown_tips";


    public QCVerificationCodeLoginMediator(string mediatorName = null, object viewComponent = null)
        : base(mediatorName, viewComponent)
    {
    }

    /// <summary>
    /// The code-request name and the user-info success name are also listed by QCTelRegistMediator,
    /// so when both mediators are registered each of those replies is forwarded by both.
    /// </summary>
    public override System.Collections.Generic.IList<string> ListNotificationInterests()
    {
        return new System.Collections.Generic.List<string>()
        {
            QCVERIFICATIONCODELOGIN_ONCOMMONLOGINBTN_CLICK,
            QCVERIFICATIONCODELOGIN_ONLOGINBTN_CLICK,
            QCVERIFICATIONCODELOGIN_ONQQLOGINBTN_CLICK,
            QCVERIFICATIONCODELOGIN_ONREGISTBTN_CLICK,
            QCVERIFICATIONCODELOGIN_ONSINALOGINBTN_CLICK,
            QCVERIFICATIONCODELOGIN_ONWECHATBTN_CLICK,
            QCVERIFICATIONCODELOGIN_ONGETCODEBTN_CLICK,
            CHANGETEL_DROPDOWN_TIPS,

            "user/register/v1/mobile/code/get",
            "view_enter_event",
            "net_api_succeedbuild/user/v1/info/get",
            "net_api_succeeduser/login/v1/mobile/code/login"
        };
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        // Bodies are dropped on forwarding except for the dropdown tip, whose body is the message
        // text the command passes on to GlobalPromptMediator.
        switch (notification.Name)
        {
            case QCVERIFICATIONCODELOGIN_ONGETCODEBTN_CLICK:
                this.SendNotification(QCVerificationCodeLoginCommand.NAME, null, QCVERIFICATIONCODELOGIN_ONGETCODEBTN_CLICK);
                break;
            case QCVERIFICATIONCODELOGIN_ONCOMMONLOGINBTN_CLICK:
                this.SendNotification(QCVerificationCodeLoginCommand.NAME, null, QCVERIFICATIONCODELOGIN_ONCOMMONLOGINBTN_CLICK);
                break;
            case QCVERIFICATIONCODELOGIN_ONLOGINBTN_CLICK:
                this.SendNotification(QCVerificationCodeLoginCommand.NAME, null, QCVERIFICATIONCODELOGIN_ONLOGINBTN_CLICK);
                break;
            case QCVERIFICATIONCODELOGIN_ONQQLOGINBTN_CLICK:
                this.SendNotification(QCVerificationCodeLoginCommand.NAME, null, QCVERIFICATIONCODELOGIN_ONQQLOGINBTN_CLICK);
                break;
            case QCVERIFICATIONCODELOGIN_ONREGISTBTN_CLICK:
                this.SendNotification(QCVerificationCodeLoginCommand.NAME, null, QCVERIFICATIONCODELOGIN_ONREGISTBTN_CLICK);
                break;
            case QCVERIFICATIONCODELOGIN_ONSINALOGINBTN_CLICK:
                this.SendNotification(QCVerificationCodeLoginCommand.NAME, null, QCVERIFICATIONCODELOGIN_ONSINALOGINBTN_CLICK);
                break;
            case QCVERIFICATIONCODELOGIN_ONWECHATBTN_CLICK:
                this.SendNotification(QCVerificationCodeLoginCommand.NAME, null, QCVERIFICATIONCODELOGIN_ONWECHATBTN_CLICK);
                break;
            case "user/register/v1/mobile/code/get":
                this.SendNotification(QCVerificationCodeLoginCommand.NAME, null, "user/register/v1/mobile/code/get");
                break;
            case CHANGETEL_DROPDOWN_TIPS:
                this.SendNotification(QCVerificationCodeLoginCommand.NAME, notification.Body, CHANGETEL_DROPDOWN_TIPS);
                break;
            case "net_api_succeeduser/login/v1/mobile/code/login":
                this.SendNotification(QCVerificationCodeLoginCommand.NAME, null, "net_api_succeeduser/login/v1/mobile/code/login");
                break;
            case "net_api_succeedbuild/user/v1/info/get":
                this.SendNotification(QCVerificationCodeLoginCommand.NAME, null, "net_api_succeedbuild/user/v1/info/get");
                break;
            case "view_enter_event":
                // Where the registration mediator only clears inputs on view entry, this one calls
                // the page's Init.
                this.view.Init();
                break;
            default:
                break;
        }
    }

    public QCVerificationCodeLoginPage view
    {
        // Null when the view component is not a QCVerificationCodeLoginPage.
        get { return this.ViewComponent as QCVerificationCodeLoginPage; }
    }
}
