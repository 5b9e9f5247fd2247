/*
 * Forwards the AboutQCJ back click to AboutQCJCommand, with the click name as Type. The name it
 * listens for has the same value as AboutMediator.ABOUT_BACKBTN_CLICK. So while both mediators are
 * registered, one back click reaches both of them.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;

public class AboutQCJMediator : Mediator
{
    public new const string NAME = "AboutQCJMediator";

    public const string ABOUT_BACKBTN_CLICK = "about_backbtn_click";

    public AboutQCJMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) { }

    /// <summary>
    /// The list has a single entry, so this mediator receives only the back click.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string> {
            ABOUT_BACKBTN_CLICK
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case ABOUT_BACKBTN_CLICK:
                SendNotification(AboutQCJCommand.NAME, null, ABOUT_BACKBTN_CLICK);
                break;
        }
    }

    /// <summary>
    /// Returns null unless ViewComponent is an AboutQCJPage.
    /// </summary>
    public AboutQCJPage view
    {
        get { return ViewComponent as AboutQCJPage; }
    }
}
