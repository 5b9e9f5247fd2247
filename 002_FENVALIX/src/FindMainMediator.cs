/*
 * Connects the find page to the framework. It initializes the page on its own view enter, pushes
 * data-change and location notifications into the page, and turns the page's search-button event
 * into a request to show the CommunitySelectMap view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class FindMainMediator : Mediator
{
    public new const string NAME = "FindMainMediator";

    public const string OPEN_SEARCH_PAGE_EVENT = "FindMainMediator_open_search_page_event";

    public FindMainMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> {
            UIViewBase.EVENT_VIEW_ENTER,
            "data_change_event",
            "notify_my_location",
            OPEN_SEARCH_PAGE_EVENT };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case UIViewBase.EVENT_VIEW_ENTER:
                // View enter is shared by every page, so the view is initialized only when the
                // notification's type names this mediator.
                if (notification.Type == NAME)
                {
                    view.Init();
                }
                break;
            case "data_change_event":
            // Both notifications pass their body to SetData, which refreshes the location text
            // and, for a non-null body, the count text.
            case "notify_my_location":
                {
                    view.SetData(notification.Body);
                    break;
                }
            case OPEN_SEARCH_PAGE_EVENT:
                {
                    SendNotification(UIMediator.UI_SHOW_VIEW, "CommunitySelectMap");
                    break;
                }
            default:
                break;
        }
    }

    public FindMainPage view
    {
        get { return ViewComponent as FindMainPage; }
    }
}
