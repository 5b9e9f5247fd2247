/*
 * Relays the phone-binding page's button clicks and two network notifications to
 * PayBindPhoneCommand, passing each original notification name as the command's type so the
 * command can switch on it. Only the view-enter notification is handled here, by resetting the
 * page's inputs through the view property.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;

public class PayBindPhoneMediator : Mediator
{
    public new const string NAME = "PayBindPhoneMediator";
    public const string PAYBINDPHONE_BACKBTN_CLICK = "paybindphone_backbtn_click";
    public const string PAYBINDPHONE_CONFIRMBTN_CLICK = "paybindphone_confirmbtn_click";
    public const string PAYBINDPHONE_GETVERIFICATIONCODEBTN_CLICK = "paybindphone_getverificationcodebtn_click";
    public PayBindPhoneMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
        
    }
    /// <summary>
    /// These strings must match the incoming notification names exactly, because HandleNotification
    /// compares them by value in its switch.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>()
        {
            PAYBINDPHONE_BACKBTN_CLICK,
            PAYBINDPHONE_CONFIRMBTN_CLICK,
            PAYBINDPHONE_GETVERIFICATIONCODEBTN_CLICK,
            "user/register/v1/mobile/code/get",
            UIViewBase.EVENT_VIEW_ENTER,
            "net_api_succeeduser/info/v1/mobile/bind",
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case PAYBINDPHONE_CONFIRMBTN_CLICK:
                SendNotification(PayBindPhoneCommand.NAME, null, PAYBINDPHONE_CONFIRMBTN_CLICK);
                break;
            case PAYBINDPHONE_BACKBTN_CLICK:
                SendNotification(PayBindPhoneCommand.NAME, null, PAYBINDPHONE_BACKBTN_CLICK);
                break;
            case PAYBINDPHONE_GETVERIFICATIONCODEBTN_CLICK:
                SendNotification(PayBindPhoneCommand.NAME, null, PAYBINDPHONE_GETVERIFICATIONCODEBTN_CLICK);
                break;
            case "net_api_succeeduser/info/v1/mobile/bind":
                SendNotification(PayBindPhoneCommand.NAME, null, "net_api_succeeduser/info/v1/mobile/bind");
                break;
            case "user/register/v1/mobile/code/get":
                SendNotification(PayBindPhoneCommand.NAME, null, "user/register/v1/mobile/code/get");
                break;
            // View entry clears the phone and code inputs directly on the page instead of going
            // through the command.
            case UIViewBase.EVENT_VIEW_ENTER:
                view.Init();
                break;
        }
    }

    /// <summary>
    /// Casts the registered view component and yields null when it is not a PayBindPhonePage, so
    /// the view-enter case depends on the mediator having been built with that page.
    /// </summary>
    public PayBindPhonePage view
    {
        get { return ViewComponent as PayBindPhonePage; }
    }
}
