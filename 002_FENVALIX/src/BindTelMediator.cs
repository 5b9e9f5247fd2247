/*
 * Relays the phone-binding screen's three click notifications to BindTelCommand. It declares
 * interest in all three click names and re-sends each as a notification named BindTelCommand.NAME,
 * with the click name as the type the command switches on.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Patterns;
using System.Collections.Generic;
using PureMVC.Interfaces;

public class BindTelMediator : Mediator
{
	public new const string NAME = "BindTelMediator";

	public const string BINDTEL_BACKBTN_CLICK = "bindtel_backbtn_click";
	public const string BINDTEL_CHANGETELBTN_CLICK = "bindtel_changetelbtn_click";
	/// <summary>
	/// The page dispatches these constants and the command compares against them, so a changed
	/// value stays in step across all three classes.
	/// </summary>
	public const string BINDTEL_CLOSEBTN_CLICK = "bingtel_closebtn_click";

	public BindTelPage view
	{
		get
		{
			return ViewComponent as BindTelPage;
		}
	}

	public BindTelMediator(string mediatorName = null, System.Object viewComponent = null) : base(mediatorName, viewComponent) { }

	public override IList<string> ListNotificationInterests()
	{
		return new List<string>()
		{
			BINDTEL_BACKBTN_CLICK,
			BINDTEL_CHANGETELBTN_CLICK,
			BINDTEL_CLOSEBTN_CLICK
		};
	}

	public override void HandleNotification(INotification notification)
	{
		switch(notification.Name)
		{
		case BINDTEL_BACKBTN_CLICK:
			SendNotification(BindTelCommand.NAME, null, BINDTEL_BACKBTN_CLICK);
			break;

		case BINDTEL_CHANGETELBTN_CLICK:
			SendNotification(BindTelCommand.NAME, null, BINDTEL_CHANGETELBTN_CLICK);
			break;

		case BINDTEL_CLOSEBTN_CLICK:
			SendNotification(BindTelCommand.NAME, null, BINDTEL_CLOSEBTN_CLICK);
			break;
		}
	}

}
