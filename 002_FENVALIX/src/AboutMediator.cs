/*
 * Links the About page to AboutCommand. It declares the click names that AboutPage dispatches as
 * literal strings, listens for those names, and re-sends each one as a notification named
 * AboutCommand.NAME with the click name as Type. If a constant's value changes, the matching
 * literal in AboutPage must change with it, or the click is no longer matched.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;

public class AboutMediator : Mediator
{
    public new const string NAME = "AboutMediator";

    public const string ABOUT_BACKBTN_CLICK = "about_backbtn_click";

    public const string ABOUT_PRIVACYPOLICYBTN_CLICK = "about_privacypolicy_click";

    public const string ABOUT_ABOUTQCJBTN_CLICK = "about_aboutqcjbtn_click";

    public AboutMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) { }

    /// <summary>
    /// Each name in this list needs a matching case in HandleNotification; a name left out of the
    /// list is never delivered to this mediator.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string> {
            ABOUT_BACKBTN_CLICK,
			ABOUT_ABOUTQCJBTN_CLICK,
			ABOUT_PRIVACYPOLICYBTN_CLICK
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case ABOUT_BACKBTN_CLICK:
                // The body is null. The click name travels in Type, which is the field
                // AboutCommand switches on.
                SendNotification(AboutCommand.NAME, null, ABOUT_BACKBTN_CLICK);
                break;
			case ABOUT_ABOUTQCJBTN_CLICK:
				SendNotification(AboutCommand.NAME, null, ABOUT_ABOUTQCJBTN_CLICK);
				break;
			case ABOUT_PRIVACYPOLICYBTN_CLICK:
				SendNotification(AboutCommand.NAME, null, ABOUT_PRIVACYPOLICYBTN_CLICK);
				break;
        }
    }

    /// <summary>
    /// Returns null when ViewComponent is missing or is not an AboutPage.
    /// </summary>
    public AboutPage view
    {
        get { return ViewComponent as AboutPage; }
    }
}
