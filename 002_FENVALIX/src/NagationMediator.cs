/*
 * Connects the navigation bar page to NagationCommand. A tab click first refreshes the page's tabs
 * through ReshTab with the click name. It then asks the command to open the matching view. Data
 * and unread-count notifications go straight to the page, and a view entry reinitialises the page
 * only when aimed at this mediator.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;

public class NagationMediator : Mediator
{
    // Cannonical name of the Mediator
    public const string NAME = "NagationMediator";

    public const string MESSAGE_CLICK = "NagationMediatormessage_click";

    public const string FRIEND_CLICK = "NagationMediatorfriend_click";

    public const string MYHOME_CLICK = "NagationMediatormyhome_click";

    public const string FIND_CLICK = "NagationMediatorfind_click";

    public const string MY_CLICK = "NagationMediatormy_click";

    public const string CHANGE_DATA = "NagationMediatorchange_data";

    public const string IMDATA = "NagationMediatorimdata";

    /// <summary>
    /// Both arguments pass unchanged to the PureMVC base.
    /// </summary>
    public NagationMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }

    /// <summary>
    /// MyPlanMediator also listens for view_enter_event. The Type check in HandleNotification
    /// limits initialisation here to entries typed with this mediator's NAME.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>()
        {
            MESSAGE_CLICK,
            FRIEND_CLICK,
            MYHOME_CLICK,
            FIND_CLICK,
            MY_CLICK,
            IMDATA,
            "view_enter_event",
            CHANGE_DATA
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            // ReshTab runs before the command is notified, so the tabs change even if the command
            // stops early for a missing mediator or proxy.
            case MESSAGE_CLICK:
                this.view.ReshTab(MESSAGE_CLICK);
                this.SendNotification(NagationCommand.NAME, null, MESSAGE_CLICK);
                break;
            case FRIEND_CLICK:
                this.view.ReshTab(FRIEND_CLICK);
                this.SendNotification(NagationCommand.NAME, null, FRIEND_CLICK);
                break;
            case MYHOME_CLICK:
                this.view.ReshTab(MYHOME_CLICK);
                this.SendNotification(NagationCommand.NAME, null, MYHOME_CLICK);
                break;
            case FIND_CLICK:
                this.view.ReshTab(FIND_CLICK);
                this.SendNotification(NagationCommand.NAME, null, FIND_CLICK);
                break;
            case MY_CLICK:
                this.view.ReshTab(MY_CLICK);
                this.SendNotification(NagationCommand.NAME, null, MY_CLICK);
                break;
            case CHANGE_DATA:
                this.view.SetData(notification.Body);
                break;
            case IMDATA:
                // The body must be a boxed int for this cast to succeed.
                this.view.ReshTip((int)notification.Body);
                break;
            case "view_enter_event":
                if (notification.Type == NAME)
                {
                    this.view.Init();
                }
                break;
        }
    }

    /// <summary>
    /// Cast on each access, so it is null unless the view component is a NagationPage.
    /// </summary>
    public NagationPage view { get { return ViewComponent as NagationPage; } }
}
