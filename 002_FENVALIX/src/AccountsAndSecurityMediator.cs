/*
 * Coordinates the accounts-and-security page. The four tab clicks are handled here. Each opens
 * page 0 (bind phone), 1 (bind email), 2 (login password) or 3 (pay password) through ReshTab and
 * ShowPage, but only if AppProxy's user info holds the needed phone or email; otherwise a prompt
 * is shown. Every other click, and every listed network success, is forwarded to
 * AccountsAndSecurityCommand with the original name as Type. "view_enter_event" fills the view
 * from user info and picks a starting tab from its string body. "RefreshUI", sent by the command
 * after a success, clears the input fields.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class AccountsAndSecurityMediator : Mediator
{
    public new const string NAME = "AccountsAndSecurityMediator";
	
	public const string ACCOUNTSANDSECURITY_BACKBTN_CLICK = "accountsandsecurity_backbtn_click";

    public const string ACCOUNTSANDSECURITY_FIXBINDTELBTN_CLICK = "accountsandsecurity_fixbindtelbtn_click";

    public const string ACCOUNTSANDSECURITY_FIXBINDEMAILBTN_CLICK = "accountsandsecurity_fixbindemailbtn_click";

    public const string ACCOUNTSANDSECURITY_FIXLOGINPASSWORDBTN_CLICK = "accountsandsecurity_fixloginpasswordbtn_click";

    public const string ACCOUNTSANDSECURITY_FIXPAYPASSWORDBTN_CLICK = "accountsandsecurity_fixpaypasswordbtn_click";

    public const string ACCOUNTSANDSECURITY_TELVERIFICATIONBTN_CLICK = "accountsandsecurity_telverificationbtn_click";
			
	public const string ACCOUNTSANDSECURITY_FIXBINDEMAILNEXTBTN_CLICK = "accountsandsecurity_fixbindemailnextbtn_click";

    public const string ACCOUNTSANDSECURITY_FIXLOGINPASSWORDGETCODEBTN_CLICK = "accountsandsecurity_fixloginpasswordgetcodebtn_click";

    public const string ACCOUNTSANDSECURITY_FIXLOGINPASSWORDOKBTN_CLICK = "accountsandsecurity_fixloginpasswordokbtn_click";

    public const string ACCOUNTSANDSECURITY_FIXPAYPASSWORDGETCODEBTN_CLICK = "accountsandsecurity_fixpaypasswordgetcodebtn_click";

    public const string ACCOUNTSANDSECURITY_FIXPAYPASSWORDOKBTN_CLICK = "accountsandsecurity_fixpaypasswordokbtn_click";

    public const string ACCOUNTSANDSECURITY_GETNEWEMAILVERIFICATIONBTN_CLICK = "accountsandsecurity_getnewemailverificationbtn_click";

    private AppProxy _proxy;

	private static Dictionary<string,int> pk = null;
	
	public AccountsAndSecurityMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) { }

    /// <summary>
    /// A name that HandleNotification handles is delivered only if it appears in this list.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string> {
			ACCOUNTSANDSECURITY_BACKBTN_CLICK,
			ACCOUNTSANDSECURITY_FIXBINDEMAILBTN_CLICK,
			ACCOUNTSANDSECURITY_FIXBINDTELBTN_CLICK,
			ACCOUNTSANDSECURITY_FIXLOGINPASSWORDBTN_CLICK,
			ACCOUNTSANDSECURITY_FIXPAYPASSWORDBTN_CLICK,
			ACCOUNTSANDSECURITY_TELVERIFICATIONBTN_CLICK,
			ACCOUNTSANDSECURITY_FIXBINDEMAILNEXTBTN_CLICK,
			ACCOUNTSANDSECURITY_FIXLOGINPASSWORDGETCODEBTN_CLICK,
			ACCOUNTSANDSECURITY_FIXLOGINPASSWORDOKBTN_CLICK,
			ACCOUNTSANDSECURITY_FIXPAYPASSWORDGETCODEBTN_CLICK,
			ACCOUNTSANDSECURITY_FIXPAYPASSWORDOKBTN_CLICK,
			ACCOUNTSANDSECURITY_GETNEWEMAILVERIFICATIONBTN_CLICK,
			"view_enter_event",

			"net_api_succeeduser/info/v1/email/change",
			"net_api_succeedMy_MobileChangeasset/account/v1/pwd/reset",
			"net_api_succeeduser/logout/v1/user/out",
            "RefreshUI"
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
			case ACCOUNTSANDSECURITY_BACKBTN_CLICK:
                SendNotification(AccountsAndSecurityCommand.NAME,null,ACCOUNTSANDSECURITY_BACKBTN_CLICK);
				break;
			case ACCOUNTSANDSECURITY_FIXBINDEMAILBTN_CLICK:
				// The email tab opens only when an email is already bound. Otherwise a fixed
				// prompt is shown.
				if(string.IsNullOrEmpty(proxy.getalluserinfoVO.email)) {
					SendNotification("GlobalPromptMediator", "没有绑定邮箱");
				} else {
					view.ReshTab(ACCOUNTSANDSECURITY_FIXBINDEMAILBTN_CLICK);
					view.ShowPage(1);
				}
                break;
            case ACCOUNTSANDSECURITY_FIXBINDTELBTN_CLICK:
				if(!string.IsNullOrEmpty(proxy.getalluserinfoVO.mobile)) {
					view.ReshTab(ACCOUNTSANDSECURITY_FIXBINDTELBTN_CLICK);
					view.ShowPage(0);
				} else {
					SendNotification("GlobalPromptMediator", TextDataManager.Instance.GetText(70024));		
				}
                break;
            case ACCOUNTSANDSECURITY_FIXLOGINPASSWORDBTN_CLICK:
				// The login-password and pay-password tabs both require a stored mobile number.
				// The command sends the login-password code to that number.
				if(string.IsNullOrEmpty(proxy.getalluserinfoVO.mobile)) {
					SendNotification("GlobalPromptMediator", TextDataManager.Instance.GetText(70024));
				} else {
					view.ReshTab(ACCOUNTSANDSECURITY_FIXLOGINPASSWORDBTN_CLICK);
					view.ShowPage(2);
				}
                break;
            case ACCOUNTSANDSECURITY_FIXPAYPASSWORDBTN_CLICK:
				if(string.IsNullOrEmpty(proxy.getalluserinfoVO.mobile)) {
					SendNotification("GlobalPromptMediator", TextDataManager.Instance.GetText(70024));
				} else {
					view.ReshTab(ACCOUNTSANDSECURITY_FIXPAYPASSWORDBTN_CLICK);
					view.ShowPage(3);
				}
                break;
            case ACCOUNTSANDSECURITY_TELVERIFICATIONBTN_CLICK:
                SendNotification(AccountsAndSecurityCommand.NAME,null,ACCOUNTSANDSECURITY_TELVERIFICATIONBTN_CLICK);
				break;
			case ACCOUNTSANDSECURITY_FIXBINDEMAILNEXTBTN_CLICK:
				SendNotification(AccountsAndSecurityCommand.NAME,null,ACCOUNTSANDSECURITY_FIXBINDEMAILNEXTBTN_CLICK);
				break;
			case "net_api_succeeduser/info/v1/email/change":
				SendNotification(AccountsAndSecurityCommand.NAME,null,"net_api_succeeduser/info/v1/email/change");
				break;
			case ACCOUNTSANDSECURITY_FIXLOGINPASSWORDGETCODEBTN_CLICK:
				SendNotification(AccountsAndSecurityCommand.NAME,null,ACCOUNTSANDSECURITY_FIXLOGINPASSWORDGETCODEBTN_CLICK);
				break;
			case ACCOUNTSANDSECURITY_FIXLOGINPASSWORDOKBTN_CLICK:
				SendNotification(AccountsAndSecurityCommand.NAME,null,ACCOUNTSANDSECURITY_FIXLOGINPASSWORDOKBTN_CLICK);
				break;
			case ACCOUNTSANDSECURITY_FIXPAYPASSWORDGETCODEBTN_CLICK:
				SendNotification(AccountsAndSecurityCommand.NAME,null,ACCOUNTSANDSECURITY_FIXPAYPASSWORDGETCODEBTN_CLICK);
				break;
			case ACCOUNTSANDSECURITY_FIXPAYPASSWORDOKBTN_CLICK:
				SendNotification(AccountsAndSecurityCommand.NAME,null,ACCOUNTSANDSECURITY_FIXPAYPASSWORDOKBTN_CLICK);
				break;
			case "net_api_succeedMy_MobileChangeasset/account/v1/pwd/reset":
				SendNotification(AccountsAndSecurityCommand.NAME,null,"net_api_succeedMy_MobileChangeasset/account/v1/pwd/reset");
				break;
			case ACCOUNTSANDSECURITY_GETNEWEMAILVERIFICATIONBTN_CLICK:
				SendNotification(AccountsAndSecurityCommand.NAME,null,ACCOUNTSANDSECURITY_GETNEWEMAILVERIFICATIONBTN_CLICK);
				break;
			case "view_enter_event":
				// The direct cast throws if the body is not a string. A null body still refreshes
				// the data but selects no tab. "MobileAndEmail" opens the phone tab, the same as
				// "Mobile". Any other string leaves the current tab as it is.
				string type = (string)notification.Body;
				view.RefreshData(proxy.getalluserinfoVO);

				if(type == "Mobile") {
					view.ReshTab(ACCOUNTSANDSECURITY_FIXBINDTELBTN_CLICK);
					// Select() gives the tab button the Unity UI selection, so it is highlighted
					// along with the page that was opened.
					view.FixBindTelBtn.GetComponent<Button>().Select();
					view.ShowPage(0);
				}
				if(type == "Email") {
					view.ReshTab(ACCOUNTSANDSECURITY_FIXBINDEMAILBTN_CLICK);
					view.FixBindEmailBtn.GetComponent<Button>().Select();
					view.ShowPage(1);
				}
				if(type == "MobileAndEmail") {
					view.ReshTab(ACCOUNTSANDSECURITY_FIXBINDTELBTN_CLICK);
					view.FixBindTelBtn.GetComponent<Button>().Select();
					view.ShowPage(0);
				}
				break;
			case "net_api_succeeduser/logout/v1/user/out":
				// Unlike the other forwards, this one passes the notification body on.
				SendNotification(AccountsAndSecurityCommand.NAME,notification.Body,"net_api_succeeduser/logout/v1/user/out");
				break;

            case "RefreshUI":
                // Clears the login-password, pay-password and new-email inputs, so the next
                // attempt starts empty. This runs after each success that sends RefreshUI.
                view.VerificationInput.text = String.Empty;
                view.NewPasswordInput.text = String.Empty;
                view.FixPayPasswordNewPasswordInput.text = String.Empty;
                view.FixPayPasswordVerificationCodeInput.text = String.Empty;
                view.NewEmailInput.text = null;
                view.NewEmailVerificationCodeInput.text = null;
                break;
        }
    }

    /// <summary>
    /// Returns null unless ViewComponent is an AccountsAndSecurityPage, and most cases above would
    /// then throw.
    /// </summary>
    public AccountsAndSecurityPage view
    {
        get { return ViewComponent as AccountsAndSecurityPage; }
    }
	
	public AppProxy proxy
    {
        get
        {
            // Cached once non-null.
            if (_proxy == null)
                _proxy = Facade.RetrieveProxy(AppProxy.NAME) as AppProxy;
            return _proxy;
        }
    }
}
