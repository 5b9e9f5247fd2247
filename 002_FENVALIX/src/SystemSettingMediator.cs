/*
 * Relays the settings page's back-button event to SystemSettingCommand. It sends the event under
 * the command's name with the event string as the Type, so the command's switch can pick the
 * action.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections;
using System.Collections.Generic;

public class SystemSettingMediator : Mediator
{
	public new const string NAME = "SystemSettingMediator";
	
	public SystemSettingMediator (string mediatorName = null, object viewComponent = null) : base (mediatorName, viewComponent)
	{
	}
	/// <summary>
	/// Null when the view component is missing or is not a SystemSettingPage.
	/// </summary>
	public SystemSettingPage view {
		get {
			return this.ViewComponent as SystemSettingPage;
		}
	}
	
	/// <summary>
	/// Must equal the string SystemSettingPage dispatches and the Type case SystemSettingCommand
	/// matches.
	/// </summary>
	public const string SYSTEMSETTING_BACKBTN_CLICK = "systemsetting_backbtn_click";				
	
	public override IList<string> ListNotificationInterests ()
	{
		List<string> lst = new List<string> {
			SYSTEMSETTING_BACKBTN_CLICK,
		};
		return lst;
	}
	
	public override void HandleNotification (INotification notification)
	{
		switch (notification.Name) {
			case SYSTEMSETTING_BACKBTN_CLICK:
				SendNotification("SystemSettingCommand", null, SYSTEMSETTING_BACKBTN_CLICK);
				break;							
			default:
				break;
		}
	}	
}
