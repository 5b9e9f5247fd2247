/*
 * Turns clicks on the phone-binding screen into navigation. BindTelMediator forwards each click as
 * a notification named after this command, carrying the click name as its type. Back returns to
 * the last page, change-number opens "AccountsAndSecurity" through a UIViewVO, and close shows
 * "IDSetting".
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class BindTelCommand : SimpleCommand
{
	public const string NAME = "BindTelCommand";

	BindTelMediator _mediator;
	public BindTelMediator mediator
	{
		get
		{
			if (_mediator == null)
				_mediator = Facade.RetrieveMediator(BindTelMediator.NAME) as BindTelMediator;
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

	public BindTelCommand() { }

	public override void Execute(INotification notification)
	{
		// The cached mediator and proxy must both be registered, otherwise the click is ignored.
		if (mediator == null)
			return;

		if (proxy == null)
			return;

		switch(notification.Type)
		{
		case BindTelMediator.BINDTEL_BACKBTN_CLICK:
			SendNotification("ui_back_last_page");
			break;

		case BindTelMediator.BINDTEL_CHANGETELBTN_CLICK:
			UIViewVO data = new UIViewVO ("AccountsAndSecurity", "LayerUI", "Mobile");
			SendNotification ("ui_show_view_data", data);
			break;

		case BindTelMediator.BINDTEL_CLOSEBTN_CLICK:
			SendNotification ("ui_show_view", (object)"IDSetting");
			break;
		}
	}
}
