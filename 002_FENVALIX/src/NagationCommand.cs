/*
 * Performs the navigation bar's tab actions once NagationMediator forwards them, choosing by
 * notification type. Each tab opens its view. Data updates are re-broadcast under the mediator's
 * own names so that the mediator can hand them to its page.
 */
using PureMVC.Patterns;
public class NagationCommand : SimpleCommand
{
    //  Cannonical name of the Command
    public const string NAME = "NagationCommand";

    /// <summary>
    /// Cached lazily by the properties below; Execute stops early if either one is not registered.
    /// </summary>
    private NagationMediator _mediator;
    private AppProxy _proxy;

    public NagationCommand()
    {
        
    }

    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        if (this.mediator == null) return;
        if (this.proxy == null) return;

        switch (notification.Type)
        {
            case NagationMediator.MESSAGE_CLICK:
                SendNotification("ui_show_view", "MainMessage");
                break;
            case NagationMediator.FRIEND_CLICK:
                SendNotification("ui_show_view", "QiFriends");
                break;
            case NagationMediator.MYHOME_CLICK:
                // The home tab uses ui_show_view_data with a UIViewVO instead of a plain view
                // name.
                UIViewVO data = new UIViewVO("QCHomeUI", "LayerUI", "Navigation");
                SendNotification("ui_show_view_data", data);
                break;
            case NagationMediator.FIND_CLICK:
                SendNotification("ui_show_view", "FindMain");
                break;
            case NagationMediator.MY_CLICK:
                SendNotification("ui_show_view", "My");
                break;
            case NagationMediator.CHANGE_DATA:
                // The body passes on unchanged, typed with NagationMediator.NAME. The mediator's
                // CHANGE_DATA case hands it to the page's SetData, and its IMDATA case casts it to
                // int for ReshTip.
                SendNotification(NagationMediator.CHANGE_DATA, notification.Body, NagationMediator.NAME);
                break;
            case NagationMediator.IMDATA:
                DebugConsole.Log(notification.Body);
                SendNotification(NagationMediator.IMDATA, notification.Body, NagationMediator.NAME);
                break;

        }
    }

    public NagationMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = this.Facade.RetrieveMediator(NagationMediator.NAME) as NagationMediator;
            }
            return _mediator;
        }
    }
    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
            {
                _proxy = this.Facade.RetrieveProxy("AppProxy") as AppProxy;
            }
            return _proxy;
        }
    }

}
