/*
 * Relays the privacy policy page's back click. It listens only for PRIVACYPOLICY_ONBACKBTN_CLICK
 * and re-sends it as the "PrivacyPolicyCommand" notification, with that name as its type. The
 * command checks that type before going back a page.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

/// <summary>
/// Forwards the privacy policy page's back click to PrivacyPolicyCommand.
/// </summary>
public class PrivacyPolicyMediator : Mediator
{
	public new const string NAME = "PrivacyPolicyMediator";

	public PrivacyPolicyMediator (string mediatorName = null, object viewComponent = null) : base (mediatorName, viewComponent)
	{
	}

	public const string PRIVACYPOLICY_ONBACKBTN_CLICK = "privacypolicy_onbackbtn_click";

	public override IList<string> ListNotificationInterests ()
	{
		return new List<string> { PRIVACYPOLICY_ONBACKBTN_CLICK };
	}

	public override void HandleNotification (INotification notification)
	{
		if (notification.Name == PRIVACYPOLICY_ONBACKBTN_CLICK)
			SendNotification("PrivacyPolicyCommand", null, PRIVACYPOLICY_ONBACKBTN_CLICK);
	}
}
