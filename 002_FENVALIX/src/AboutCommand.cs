/*
 * Turns About-page button actions into navigation. AboutMediator re-sends each click as a
 * notification named NAME, with the click constant as its Type, and Execute switches on that Type.
 * Each branch sends a navigation notification: show the AboutQCJ view, show the PrivacyPolicy
 * view, or go back to the last page.
 */
using UnityEngine;
using UnityEngine.Events;

using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;

public class AboutCommand : SimpleCommand
{
    public new const string NAME = "AboutCommand";

    private AboutMediator _mediator;

	private AppProxy _proxy;

	public AboutCommand() : base()
    {
    }

    /// <summary>
    /// Execute stops early when either lookup fails. AppProxy is only checked here and used nowhere
    /// else, yet a missing AppProxy still blocks all three actions.
    /// </summary>
    public override void Execute(INotification notification)
    {
        if (mediator == null)
            return;
        if (proxy == null)
            return;

		// The switch reads Type, not Name, because every forwarded click arrives under the same
		// name, AboutCommand.NAME. A Type that matches no case does nothing.
		switch(notification.Type) 
		{
			case AboutMediator.ABOUT_ABOUTQCJBTN_CLICK:
				// The body "AboutQCJ" equals AboutQCJPage.NAME.
				SendNotification("ui_show_view", "AboutQCJ");
				break;
			case AboutMediator.ABOUT_BACKBTN_CLICK:
                SendNotification("ui_back_last_page");
				break;
			case AboutMediator.ABOUT_PRIVACYPOLICYBTN_CLICK:
                SendNotification("ui_show_view", "PrivacyPolicy");
				break;
		}
    }

    public AboutMediator mediator
    {
        get
        {
            // The lookup result is cached only once it is non-null, so a failed lookup is tried
            // again on the next access.
            if (_mediator == null)
                _mediator = Facade.RetrieveMediator(AboutMediator.NAME) as AboutMediator;
            return _mediator;
        }
    }
	
	public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
                _proxy = Facade.RetrieveProxy(AppProxy.NAME) as AppProxy;
            return _proxy;
        }
    }
}
