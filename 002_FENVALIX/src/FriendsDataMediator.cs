/*
 * Connects the friend profile page to FriendsDataCommand, forwarding each button message with its
 * own name as the notification type. On a view entry addressed to this mediator, the body picks
 * the profile to show. IcoLeft shows the settings button and identity text, IcoRight hides them,
 * and in both cases the command is asked to fill the fields.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Interfaces;
using System.Collections.Generic;
using System;

public class FriendsDataMediator : PureMVC.Patterns.Mediator {

	public new const string NAME = "FriendsDataMediator";
    public const string BACKBUTTON = "BackButton";
    public const string SENDMESSAGE = "SendMessage";
    public const string SEETINGBUTTON = "SeetingButton";
    public const string CHANGE_FRIEND_INFO = "ChangeFriendInfo";

	public FriendsDataMediator( string mediatorName=null, object viewComponent=null ):base(mediatorName, viewComponent)
	{
	}



	public override IList<string> ListNotificationInterests ()
	{
		return new List<string>
        {
            BACKBUTTON,
            SENDMESSAGE,
            SEETINGBUTTON,
            CHANGE_FRIEND_INFO,
            "view_enter_event"
        };
	}

	public override void HandleNotification (INotification notification)
	{
        switch (notification.Name)
        {
            case BACKBUTTON:
                SendNotification("FriendsDataCommand", null, BACKBUTTON);
                break;
            case SENDMESSAGE:
                SendNotification("FriendsDataCommand", null, SENDMESSAGE);
                break;
            case SEETINGBUTTON:
                SendNotification("FriendsDataCommand", null, SEETINGBUTTON);
                break;
            case "view_enter_event":
                    // Only entry messages whose type equals this mediator's name are handled, and
                    // bodies other than IcoLeft or IcoRight do nothing.
                    if (notification.Type == NAME)
                    {
                        string str = notification.Body.ToString();
                        if (str.Equals("IcoLeft"))
                        {
                            view.GetSettingButton.SetActive(true);
                            view.GetUserIdentityText.SetActive(true);
                            // CHANGE_FRIEND_INFO is not in the interest list, so it reaches the
                            // command only as a type and never comes back here.
                            SendNotification("FriendsDataCommand", "IcoLeft", CHANGE_FRIEND_INFO);
                        }
                        else if (str.Equals("IcoRight"))
                        {
                            view.GetSettingButton.SetActive(false);
                            view.GetUserIdentityText.SetActive(false);
                            SendNotification("FriendsDataCommand", "IcoRight", CHANGE_FRIEND_INFO);
                        }
                    }
            break;
        }
	}
	public FriendsDataPage view { 
		get{ 
			// Null if the view component is not a FriendsDataPage.
			return base.ViewComponent as FriendsDataPage;
		} 
	}

}
