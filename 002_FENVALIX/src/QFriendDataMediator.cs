/*
 * Connects QFriendDataPage to QFriendDataCommand. Each button notification is forwarded to the
 * command with its own name as the type and no body. DATA_CHANGE skips the command and passes its
 * body straight to the page's SetData.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using PureMVC.Interfaces;

public class QFriendDataMediator:Mediator
{
	public new const string NAME="QFriendDataMediator";

    public const string BACK_CLICK = NAME + "back_click";
    public const string QFRIENDSET_CLICK = NAME + "qfriendset_click";
    public const string SENDMESSAGE_CLICK = NAME + "sendmessage_click";
    public const string DEMOMODE_CLICK = NAME + "demomode_click";
    public const string DATA_CHANGE = NAME + "data_change";
    public QFriendDataMediator(string mediatorName = null, object viewComponent = null)
        : base(mediatorName, viewComponent)
    {
    }

    /// <summary>
    /// Only these names reach HandleNotification; each one is NAME plus a suffix.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>() {
        BACK_CLICK,
            QFRIENDSET_CLICK,
            SENDMESSAGE_CLICK,
            DEMOMODE_CLICK,
        DATA_CHANGE
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case BACK_CLICK:
                SendNotification(QFriendDataCommand.NAME, null, BACK_CLICK);
                break;
            case QFRIENDSET_CLICK:
                SendNotification(QFriendDataCommand.NAME, null, QFRIENDSET_CLICK);
                break;
            case SENDMESSAGE_CLICK:
                SendNotification(QFriendDataCommand.NAME, null, SENDMESSAGE_CLICK);
                break;
            case DEMOMODE_CLICK:
                SendNotification(QFriendDataCommand.NAME, null, DEMOMODE_CLICK);
                break;
            case DATA_CHANGE:
                view.SetData(notification.Body);
                break;
        }
    }

    /// <summary>
    /// Null when the view component is not a QFriendDataPage.
    /// </summary>
    public QFriendDataPage view
    {
        get
        {
            return (ViewComponent as QFriendDataPage);
        }
    }
}
