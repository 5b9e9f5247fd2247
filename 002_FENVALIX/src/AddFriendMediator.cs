/*
 * Routes the add-friend page's UI notifications to a command. Each button name it listens for is
 * sent again as an "AddFriendCommand" notification whose type is that name, so one command can
 * switch on the type. Only the scan result carries a body, which is the scanned string; the other
 * cases send null. EVENT_VIEW_ENTER is listed but takes no action. The view property casts the
 * view component to AddFriendPage and is null for any other component.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class AddFriendMediator : Mediator {
    public new const string NAME = "AddFriendMediator";

    public AddFriendMediator (string mediatorName = null, object viewComponent = null) : base (mediatorName, viewComponent) {
    }

    /// <summary>
    /// These names are prefixed with NAME, which keeps them distinct from other mediators' names;
    /// the last three constants below are bare strings without that prefix.
    /// </summary>
    public const string BACK = NAME + "back";
    public const string SEARCH = NAME + "search";
    public const string SWEEP = NAME + "sweep";
    public const string WECHAT = NAME + "wechat";
    public const string SENDADDRESSBOOK = NAME + "sendaddressbook";
    public const string GETADDRESSBOOK = NAME + "getaddressbook";
    public const string MULTPLE = NAME + "multple";
    public const string DATA_CHANGE = NAME + "data_change";
    public const string ADDFRIENDCODESMALLBTN = "addfriendcodesmallbtn";
    public const string ADDFRIENDCODEBIGBTN = "addfriendcodebigbtn";
    public const string ADDFRIEND_SCANINTRESULT = "addfriend_scanintresult";

    public override IList<string> ListNotificationInterests () {
        return new List<string> { BACK, SEARCH, SWEEP, WECHAT, SENDADDRESSBOOK, GETADDRESSBOOK, MULTPLE, UIViewBase.EVENT_VIEW_ENTER, ADDFRIENDCODESMALLBTN, ADDFRIENDCODEBIGBTN, ADDFRIEND_SCANINTRESULT };
    }

    public override void HandleNotification (INotification notification) {
        switch (notification.Name) {
            case BACK:
                // Concatenating with the empty string leaves the type equal to BACK; every
                // forwarding case below follows the same pattern.
                SendNotification ("AddFriendCommand", null, "" + BACK);
                break;
            case SEARCH:
                SendNotification ("AddFriendCommand", null, "" + SEARCH);
                break;
            case SWEEP:
                SendNotification ("AddFriendCommand", null, "" + SWEEP);
                break;
            case WECHAT:
                SendNotification ("AddFriendCommand", null, "" + WECHAT);
                break;
            case SENDADDRESSBOOK:
                SendNotification ("AddFriendCommand", null, "" + SENDADDRESSBOOK);

                break;
            case MULTPLE:
                SendNotification ("AddFriendCommand", null, "" + MULTPLE);

                break;
            case DATA_CHANGE:
                view.SetData (notification.Body);

                break;
            case UIViewBase.EVENT_VIEW_ENTER:
                break;
            case ADDFRIENDCODESMALLBTN:

                SendNotification ("AddFriendCommand", null, "" + ADDFRIENDCODESMALLBTN);

                break;
            case ADDFRIENDCODEBIGBTN:

                SendNotification ("AddFriendCommand", null, "" + ADDFRIENDCODEBIGBTN);

                break;
            case ADDFRIEND_SCANINTRESULT:
                // The scanned text travels on as the notification body.
                SendNotification ("AddFriendCommand", notification.Body, "" + ADDFRIEND_SCANINTRESULT);

                break;
        }
    }

    public AddFriendPage view {
        get {
            return ViewComponent as AddFriendPage;
        }
    }
}
