/*
 * Relays the user agreement page's back event to UserAgreementCommand under the command's name,
 * with the event string as Type for the command's switch.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections;
using System.Collections.Generic;

public class UserAgreementMediator : Mediator
{
	public new const string NAME = "UserAgreementMediator";
	
	public UserAgreementMediator (string mediatorName = null, object viewComponent = null) : base (mediatorName, viewComponent)
	{
	}
	/// <summary>
	/// Null when the view component is not a UserAgreementPage.
	/// </summary>
	public UserAgreementPage view {
		get {
			return this.ViewComponent as UserAgreementPage;
		}
	}

	/// <summary>
	/// Must equal the Type case in UserAgreementCommand.
	/// </summary>
	public const string USERAGREEMENT_ONBACKBTN_CLICK = "useragreement_onbackbtn_click";
	
	public override IList<string> ListNotificationInterests ()
	{
		List<string> lst = new List<string> {
			USERAGREEMENT_ONBACKBTN_CLICK,
		};
		return lst;
	}
	
	public override void HandleNotification (INotification notification)
	{
		switch (notification.Name) {
			case USERAGREEMENT_ONBACKBTN_CLICK:
				SendNotification("UserAgreementCommand", null, USERAGREEMENT_ONBACKBTN_CLICK);
				break;							
			default:
				break;
		}
	}	
}
