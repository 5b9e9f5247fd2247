/*
 * Closes the user agreement page. On the back event relayed by its mediator, it asks for the view
 * "UserAgreement" to be removed from "LayerPopup", rather than sending ui_back_last_page as the
 * other back buttons here do.
 */
using System;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;

public class UserAgreementCommand : SimpleCommand
{
	public const string NAME = "UserAgreementCommand";
	
	private UserAgreementMediator _mediator;
	public UserAgreementMediator mediator {
		get {
			if (_mediator == null)
			{
				_mediator = this.Facade.RetrieveMediator("UserAgreementMediator") as UserAgreementMediator;
			}
			return _mediator;
		}
	}

	private AppProxy _proxy;
	public AppProxy proxy {
		get {
			if (_proxy == null)
			{
				_proxy = this.Facade.RetrieveProxy("AppProxy") as AppProxy;
			}
			return _proxy;
		}
	}
	
	public UserAgreementCommand ()
	{
	}
	
	/// <summary>
	/// Returns early unless both UserAgreementMediator and AppProxy are registered; the action is
	/// picked by Type.
	/// </summary>
	public override void Execute(INotification notification)
	{
		if (mediator == null)
			return;
		if (proxy == null)
			return;
		
		string type = notification.Type;
		switch (type) 
		{					
			case "useragreement_onbackbtn_click":
				SendNotification("ui_remove_view", "UserAgreement", "LayerPopup");
				break;
			default:
				break;
		}
	}
}
