/*
 * Relays the email-binding screen's two click notifications to BindEmailCommand. It declares
 * interest in both click names. On receiving one, it re-sends a notification named
 * BindEmailCommand.NAME whose type is the original click name, which is the field the command
 * switches on.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Patterns;
using System.Collections.Generic;
using PureMVC.Interfaces;

public class BindEmailMediator : Mediator
{
	public new const string NAME = "BindEmailMediator";

	public const string BINDEMAIL_BACKBTN_CLICK = "bindemail_backbtn_click";
	public const string BINDEMAIL_OKBTN_CLICK = "bindemail_okbtn_click";

	public BindEmailPage view
	{
		get
		{
			// Null when no view component is set or when it is not a BindEmailPage.
			return ViewComponent as BindEmailPage;
		}
	}

	public BindEmailMediator(string mediatorName = null, System.Object viewComponent = null) : base(mediatorName, viewComponent) { }

	public override IList<string> ListNotificationInterests()
	{
		return new List<string>()
		{
			BINDEMAIL_BACKBTN_CLICK,
			BINDEMAIL_OKBTN_CLICK
		};
	}

	public override void HandleNotification(INotification notification)
	{
		switch(notification.Name)
		{
		case BINDEMAIL_BACKBTN_CLICK:
			SendNotification(BindEmailCommand.NAME, null, BINDEMAIL_BACKBTN_CLICK);
			break;

		case BINDEMAIL_OKBTN_CLICK:
			SendNotification(BindEmailCommand.NAME, null, BINDEMAIL_OKBTN_CLICK);
			break;
		}
	}

}
