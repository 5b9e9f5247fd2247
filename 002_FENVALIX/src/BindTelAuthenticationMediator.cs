/*
 * Listens for the verification screen's button notifications, the generic "view_enter_event" and
 * the bind API success notification. Button clicks and the success notification are sent on as
 * BindTelAuthenticationCommand's notification, with the received name as Type and no body; the
 * command switches on that Type. "view_enter_event" is handled here by passing its body to the
 * view's SetData, so the view gets it whenever that name is sent while this mediator is
 * registered.
 */
using System.Collections.Generic;

using PureMVC.Interfaces;
using PureMVC.Patterns;

public class BindTelAuthenticationMediator : Mediator
{
	new public const string NAME = "BindTelAuthenticationMediator";
	/// <summary>
	/// The spellings differ: the three button constants use "authentiacation" and the get-code one
	/// "authentication". The command matches these exact strings.
	/// </summary>
	public const string BINDTELAUTHENTICATION_BACKBTN_CLICK = "bindtelauthentiacation_backbtn_click";
	public const string BINDTELAUTHENTICATION_CLOSEBTN_CLICK = "bindtelauthentiacation_closebtn_click";
	public const string BINDTELAUTHENTICATION_NEXTBTN_CLICK = "bindtelauthentiacation_nextbtn_click";
    public const string BINDTELAUTHENTICATION_GETVERIFICATIONCODEBTN_CLICK = "bindtelauthentication_getverificationcodebtn_click";

	public BindTelAuthenticationMediator (string mediatorName = null, object viewComponent = null) : base (mediatorName, viewComponent)
	{
	}

	public override IList<string> ListNotificationInterests ()
	{
		return new List<string>
		{
			BINDTELAUTHENTICATION_BACKBTN_CLICK,
			BINDTELAUTHENTICATION_CLOSEBTN_CLICK,
			BINDTELAUTHENTICATION_NEXTBTN_CLICK,BINDTELAUTHENTICATION_GETVERIFICATIONCODEBTN_CLICK,
			"view_enter_event","net_api_succeeduser/info/v1/mobile/bind"
		};
	}

	public override void HandleNotification (INotification notification)
	{
		switch (notification.Name)
		{
			case BINDTELAUTHENTICATION_BACKBTN_CLICK:
				SendNotification (BindTelAuthenticationCommand.NAME, null, BINDTELAUTHENTICATION_BACKBTN_CLICK);
				break;
			case BINDTELAUTHENTICATION_CLOSEBTN_CLICK:
				SendNotification (BindTelAuthenticationCommand.NAME, null, BINDTELAUTHENTICATION_CLOSEBTN_CLICK);
				break;
			case BINDTELAUTHENTICATION_NEXTBTN_CLICK:
				SendNotification (BindTelAuthenticationCommand.NAME, null, BINDTELAUTHENTICATION_NEXTBTN_CLICK);
			   break;
            case "view_enter_event":
                view.SetData(notification.Body);
                break;
            case "net_api_succeeduser/info/v1/mobile/bind":
                SendNotification(BindTelAuthenticationCommand.NAME, null, "net_api_succeeduser/info/v1/mobile/bind");
                break;
            case BINDTELAUTHENTICATION_GETVERIFICATIONCODEBTN_CLICK:
                SendNotification(BindTelAuthenticationCommand.NAME, null, BINDTELAUTHENTICATION_GETVERIFICATIONCODEBTN_CLICK);
                break;
        }
	}

    /// <summary>
    /// Null when the view component is missing or of another type.
    /// </summary>
    public BindTelAuthenticationPage view
	{
        get { return ViewComponent as BindTelAuthenticationPage; }
	}
}
