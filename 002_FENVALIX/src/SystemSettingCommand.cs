/*
 * Handles the system settings page's command notifications: the mediator relays the page's
 * back-button click here with the event as the notification Type, and this command asks for the
 * previous page.
 */
using System;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;

public class SystemSettingCommand : SimpleCommand
{
	public const string NAME = "SystemSettingCommand";
	
	private SystemSettingMediator _mediator;
	public SystemSettingMediator mediator {
		get {
			if (_mediator == null)
			{
				_mediator = this.Facade.RetrieveMediator("SystemSettingMediator") as SystemSettingMediator;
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
	
	public SystemSettingCommand ()
	{
	}
	
	/// <summary>
	/// Does nothing unless both the settings mediator and AppProxy are registered. The switch reads
	/// Type, not Name, because the Name is this command's own name.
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
			case "systemsetting_backbtn_click":
				SendNotification("ui_back_last_page", null);
				break;
			default:
				break;
		}
	}
}
