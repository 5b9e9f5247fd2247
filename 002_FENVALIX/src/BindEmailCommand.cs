/*
 * Turns clicks on the email-binding screen into navigation. BindEmailMediator forwards each click
 * as a notification named after this command, with the click name as its type. Execute switches on
 * that type: back returns to the last page, and OK shows "IDSetting".
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class BindEmailCommand : SimpleCommand
{
	public const string NAME = "BindEmailCommand";

	BindEmailMediator _mediator;
	public BindEmailMediator mediator
	{
		get
		{
			if (_mediator == null)
				_mediator = Facade.RetrieveMediator(BindEmailMediator.NAME) as BindEmailMediator;
			return _mediator;
		}
	}

	AppProxy _proxy;
	public AppProxy proxy
	{
		get
		{
			if (_proxy == null)
				_proxy = Facade.RetrieveProxy(AppProxy.NAME) as AppProxy;
			return _proxy;
		}
	}

	public BindEmailCommand() { }

	public override void Execute(INotification notification)
	{
		// Both lookups are cached after the first success. If either object is not registered, the
		// click is ignored.
		if (mediator == null)
			return;

		if (proxy == null)
			return;

		switch(notification.Type)
		{
		case BindEmailMediator.BINDEMAIL_BACKBTN_CLICK:
			SendNotification("ui_back_last_page");
			break;

		case BindEmailMediator.BINDEMAIL_OKBTN_CLICK:
			SendNotification("ui_show_view",(object)"IDSetting");
			break;
		}
	}
}
