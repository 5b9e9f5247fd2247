/*
 * Relays the loading page's hide request to a "LoadingCommand" notification. It lists only
 * LOADING_HIDE as an interest, and on that name sends "LoadingCommand" with no body and
 * LOADING_HIDE as its type. view returns the view component cast to LoadingPage, or null when it
 * is another type.
 */
using PureMVC.Patterns;
using System.Collections.Generic;

public class LoadingMediator : Mediator
{
    public new const string NAME = "LoadingMediator";

    public const string LOADING_HIDE = "loading_hide";

    public LoadingMediator(string mediatorName = null, object viewComponent = null)
        : base(mediatorName, viewComponent)
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            LOADING_HIDE
        };
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        switch (notification.Name)
        {
            case LOADING_HIDE:
                SendNotification("LoadingCommand", null, LOADING_HIDE);
                break;
        }
    }

    public LoadingPage view
    {
        get { return ViewComponent as LoadingPage; }
    }
}
