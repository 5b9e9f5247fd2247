/*
 * Handles ContactUs notifications. The sub-event arrives as the notification Type, and a back
 * click sends ui_back_last_page.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;

public class ContactUsCommand : SimpleCommand {
    public const string NAME = "ContactUsCommand";
    private ContactUsMediator _mediator;
    private AppProxy _proxy;

    public override void Execute(INotification notification) {
        // Nothing runs unless both the ContactUs mediator and AppProxy are registered with the
        // facade.
        if (mediator == null) return;
        if (proxy == null) return;
        switch (notification.Type) {
            case ContactUsMediator.CONTACTUS_BACKBTN_CLICK:
                SendNotification("ui_back_last_page");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Looked up by name on first use and cached. A failed lookup stays null and is tried again on
    /// the next access.
    /// </summary>
    public ContactUsMediator mediator {
        get {
            if (_mediator == null) {
                _mediator = Facade.RetrieveMediator("ContactUsMediator") as ContactUsMediator;
            }
            return _mediator;
        }
    }

    public AppProxy proxy {
        get {
            if (_proxy == null) {
                _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            }
            return _proxy;
        }
    }
}
