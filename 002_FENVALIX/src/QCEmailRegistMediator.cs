/*
 * Binds the email registration page to QCEmailRegistCommand. The mediator subscribes to the page's
 * button events and to the code, registration and user info replies. It re-sends each of them
 * under the command's NAME, with the event name as type and a null body. The view-enter event is
 * the one exception, which the mediator handles itself by refreshing the page. QCEmailRegistProxy
 * sits alongside as a Proxy subclass with only a NAME constant.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using DG.Tweening;
using RALNOZA.Core.Manager;

public class QCEmailRegistProxy : Proxy {
    public new const string NAME = "QCEmailRegistProxy";

    /// <summary>
    /// The parameter named NAME hides the constant; when no name is given, an empty string goes to
    /// base.
    /// </summary>
    public QCEmailRegistProxy(string NAME = "", object data = null) : base(NAME, data) { }
}
public class QCEmailRegistMediator : Mediator {
    public new const string NAME = "QCEmailRegistMediator";

    /// <summary>
    /// Each value is a notification name and also the type the command switches on. The names
    /// spelled "REGUST" and the value "qcemailregust_useragreementbtn_click" must be used exactly
    /// as they stand on both sides.
    /// </summary>
    public const string QCEMAILREGIST_ONBACKBTN_CLICK = "qcemailregist_onbackbtn_click";
    public const string QCEMAILREGIST_ONGETCODEBTN_CLICK = "qcemailregist_ongetcodebtn_click";
    public const string QCEMAILREGIST_ONTELREGISTBTN_CLICK = "qcemailregist_ontelregistbtn_click";
    public const string QCEMAILREGIST_ONREGIST_CLICK = "qcemailregist_onregistbtn_click";
    public const string QCEMAILREGIST_ONWECHATLOGINBTN_CLICK = "qcemailregist_onwechatloginbtn_click";
    public const string QCEMAILREGIST_ONSINALOGINBTN_CLICK = "qcemailregist_onsinaloginbtn_click";
    public const string QCEMAILREGUST_ONQQLOGINBTN_CLICK = "qcemailregist_onqqloginbtn_click";
    public const string QCEMAILREGUST_USERAGREEMENTBTN_CLICK = "qcemailregust_useragreementbtn_click";
    public QCEmailRegistMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) {

    }
    /// <summary>
    /// Only listed names reach HandleNotification, so a new event needs an entry here and a case
    /// below.
    /// </summary>
    public override IList<string> ListNotificationInterests() {
        return new List<string>() {
            QCEMAILREGIST_ONBACKBTN_CLICK,
            QCEMAILREGIST_ONGETCODEBTN_CLICK, 
            QCEMAILREGIST_ONREGIST_CLICK,
            QCEMAILREGIST_ONSINALOGINBTN_CLICK,
            QCEMAILREGIST_ONTELREGISTBTN_CLICK,
            QCEMAILREGIST_ONWECHATLOGINBTN_CLICK,
            QCEMAILREGUST_ONQQLOGINBTN_CLICK,
            QCEMAILREGUST_USERAGREEMENTBTN_CLICK,
            "view_enter_event",
            "user/register/v1/email/code/get",
            "net_successuser/register/v1/email/register",
            "net_api_succeedbuild/user/v1/info/get"
        };
    }
    public override void HandleNotification(INotification notification) {
        switch (notification.Name) {
            case QCEMAILREGIST_ONBACKBTN_CLICK:
                SendNotification(QCEmailRegistCommand.NAME, null, QCEMAILREGIST_ONBACKBTN_CLICK);
                break;
            case QCEMAILREGIST_ONGETCODEBTN_CLICK:
                SendNotification(QCEmailRegistCommand.NAME, null, QCEMAILREGIST_ONGETCODEBTN_CLICK);
                break;
            case QCEMAILREGIST_ONREGIST_CLICK:
                SendNotification(QCEmailRegistCommand.NAME, null, QCEMAILREGIST_ONREGIST_CLICK);
                break;
            // No bodies are forwarded, so the command acts only on the type and on what it reads
            // from the page.
            case "user/register/v1/email/code/get":
                SendNotification(QCEmailRegistCommand.NAME, null, "user/register/v1/email/code/get");
                break;
            case QCEMAILREGIST_ONSINALOGINBTN_CLICK:
                SendNotification(QCEmailRegistCommand.NAME, null, QCEMAILREGIST_ONSINALOGINBTN_CLICK);
                break;
            case QCEMAILREGIST_ONTELREGISTBTN_CLICK:
                SendNotification(QCEmailRegistCommand.NAME, null, QCEMAILREGIST_ONTELREGISTBTN_CLICK);
                break;
            case QCEMAILREGIST_ONWECHATLOGINBTN_CLICK:
                SendNotification(QCEmailRegistCommand.NAME, null, QCEMAILREGIST_ONWECHATLOGINBTN_CLICK);
                break;
            case QCEMAILREGUST_ONQQLOGINBTN_CLICK:
                SendNotification(QCEmailRegistCommand.NAME, null, QCEMAILREGUST_ONQQLOGINBTN_CLICK);
                break;
            case QCEMAILREGUST_USERAGREEMENTBTN_CLICK:
                SendNotification(QCEmailRegistCommand.NAME, null, QCEMAILREGUST_USERAGREEMENTBTN_CLICK);
                break;
            case "net_successuser/register/v1/email/register":
                SendNotification(QCEmailRegistCommand.NAME, null, "net_successuser/register/v1/email/register");
                break;
            // Handled here rather than in the command, by asking the page to refresh.
            case "view_enter_event":
                view.RefreshUI();
                break;
            case "net_api_succeedbuild/user/v1/info/get":
                SendNotification(QCEmailRegistCommand.NAME, null, "net_api_succeedbuild/user/v1/info/get");
                break;
        }
    }

    /// <summary>
    /// Null if the view component is not a QCEmailRegistPage.
    /// </summary>
    public QCEmailRegistPage view {
        get { return (ViewComponent as QCEmailRegistPage); }
    }
}
