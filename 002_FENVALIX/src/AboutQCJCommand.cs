/*
 * Handles the AboutQCJ page's back action. AboutQCJMediator forwards the click under NAME with the
 * click constant as Type. Execute sends "ui_back_last_page" only when both the mediator and
 * AppProxy lookups succeed.
 */
using UnityEngine;
using UnityEngine.Events;

using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;

public class AboutQCJCommand : SimpleCommand
{
    public new const string NAME = "AboutQCJCommand";

    private AboutQCJMediator _mediator;

	private AppProxy _proxy;

	public AboutQCJCommand() : base()
    {
    }

    public override void Execute(INotification notification)
    {
        if (mediator == null)
            return;
        if (proxy == null)
            return;

		// Only one Type is handled here; any other Type is ignored.
		switch(notification.Type) 
		{
			case AboutQCJMediator.ABOUT_BACKBTN_CLICK:
                SendNotification("ui_back_last_page");
				break;
		}
    }

    public AboutQCJMediator mediator
    {
        get
        {
            // The lookup is cached once it returns non-null.
            if (_mediator == null)
                _mediator = Facade.RetrieveMediator(AboutQCJMediator.NAME) as AboutQCJMediator;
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
