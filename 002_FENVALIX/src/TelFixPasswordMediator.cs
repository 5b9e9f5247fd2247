/*
 * Bridges the password reset page and TelFixPasswordCommand. It listens for the page's click
 * events, the dropdown tip and two server replies. It re-sends each as a notification named for
 * the command with the original name as Type, passing the body along for the tip and the success
 * reply. The view-enter event is handled here directly by clearing the page's fields.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections;
using System.Collections.Generic;

public class TelFixPasswordMediator : Mediator
{
	public new const string NAME = "TelFixPasswordMediator";

	public TelFixPasswordMediator (string mediatorName = null, object viewComponent = null) : base (mediatorName, viewComponent)
	{
	}
	/// <summary>
	/// Null when the view component is missing or is not a TelFixPasswordPage; the command reads
	/// every input through it.
	/// </summary>
	public TelFixPasswordPage view {
		get {
			return this.ViewComponent as TelFixPasswordPage;
		}
	}

	public const string TELFIXPASSWORD_ONBACNBTN_CLICK = "telfixpassword_onbackbtn_click";
	public const string TELFIXPASSWORD_ONGETCODEBTN_CLICK = "telfixpassword_ongetcodebtn_click";
	public const string TELFIXPASSWORD_ONCONFIRMPASSWORDBTN_CLICK = "telfixpassword_onconfirmpasswordbtn_click";
	/// <summary>
	/// Dispatched by the page when the country changes, carrying the formatted tip text as the
	/// body.
	/// </summary>
	public const string CHANGETEL_DROPDOWN_TIPS = "changetel_dropdown_tips";

	public override IList<string> ListNotificationInterests ()
	{
		List<string> lst = new List<string> {
			TELFIXPASSWORD_ONBACNBTN_CLICK,
			TELFIXPASSWORD_ONGETCODEBTN_CLICK,
			TELFIXPASSWORD_ONCONFIRMPASSWORDBTN_CLICK,
			CHANGETEL_DROPDOWN_TIPS,
			"view_enter_event", 
			"user/register/v1/mobile/code/get",
			"net_successuser/login/v1/mobile/pwd/found",
		};
		return lst;
	}

	public override void HandleNotification (INotification notification)
	{
		switch (notification.Name) {
			case TELFIXPASSWORD_ONBACNBTN_CLICK:
				SendNotification("TelFixPasswordCommand", null, TELFIXPASSWORD_ONBACNBTN_CLICK);
				break;
			case TELFIXPASSWORD_ONGETCODEBTN_CLICK:
				SendNotification("TelFixPasswordCommand", null, TELFIXPASSWORD_ONGETCODEBTN_CLICK);
				break;
			case "user/register/v1/mobile/code/get":
				SendNotification("TelFixPasswordCommand", null, "user/register/v1/mobile/code/get");
				break;
			case TELFIXPASSWORD_ONCONFIRMPASSWORDBTN_CLICK:
				SendNotification("TelFixPasswordCommand", null, TELFIXPASSWORD_ONCONFIRMPASSWORDBTN_CLICK);
				break; 
			case CHANGETEL_DROPDOWN_TIPS:
				SendNotification("TelFixPasswordCommand", notification.Body, CHANGETEL_DROPDOWN_TIPS);
				break;
			case "net_successuser/login/v1/mobile/pwd/found":
				SendNotification("TelFixPasswordCommand", notification.Body, "net_successuser/login/v1/mobile/pwd/found");
				break;
			// Runs Init on every view_enter_event, whatever its Type.
			case "view_enter_event":				
				view.Init();
				break;			
			default:
				break;
		}
	}
}
