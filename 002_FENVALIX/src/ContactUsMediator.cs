/*
 * Turns the contact-us back-click notification into a ContactUsCommand notification, passing the
 * original name as the Type that the command switches on. The view property casts the view
 * component to ContactUsPage.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class ContactUsMediator : Mediator {
    public const string NAME = "ContactUsMediator";
    public const string CONTACTUS_BACKBTN_CLICK = "contactus_backbtn_click";

    public ContactUsMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) {
    }

    public override IList<string> ListNotificationInterests() {
        var interests = new List<string>();
        interests.Add(CONTACTUS_BACKBTN_CLICK);
        return interests;
    }

    public override void HandleNotification(INotification notification) {
        switch (notification.Name) {
            case CONTACTUS_BACKBTN_CLICK:
                // The body is null, so only the Type tells the command which event happened.
                SendNotification(ContactUsCommand.NAME, null, CONTACTUS_BACKBTN_CLICK);
                break;
            default:
                break;
        }
    }

    public ContactUsPage view {
        get { return (ViewComponent as ContactUsPage); }
    }
}
