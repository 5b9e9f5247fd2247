/*
 * Routes notifications for the home UI pages. view_enter_event passes its body to the page's
 * SetData only when the notification's type equals NAME, and UPDATE_MORE_BTN_SELECT_STATE updates
 * the more button's selected image through the page. Every other listed name is re-sent to
 * "QCHomeUICommand" with the original body and with the incoming name as the type. The list
 * returned by ListNotificationInterests and the switch in HandleNotification must stay in step: a
 * name missing from the list never reaches the switch, and a listed name with no case is ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using RALNOZA.Core.Manager;
using PureMVC.Interfaces;
using PureMVC.Patterns;


public class QCHomeUIMediator : Mediator
{
	/// <summary>
	/// Used as the mediator's registered name and as the type a view_enter_event must carry for
	/// this mediator to act on it.
	/// </summary>
	public const string NAME = "QCHomeUIMediator";

    /// <summary>
    /// ·µ»Ř¸´ĎÖตฤ×´ฬฌ
    /// </summary>
    public const string QCHomeUI_back = "QCHomeUI_back";
    public const string QCHomeUISDS_back = "QCHomeUISDS_back";

    public const string QCHomeUI_rotate = "QCHomeUI_rotate";
	public const string QCHomeUI_indoor = "QCHomeUI_indoor";
	public const string QCHomeUI_aerialView = "QCHomeUI_aerialView";
	public const string QCHomeUI_overLooking = "QCHomeUI_overLooking";
    public const string QCHomeUI_sharingDome = "QCHomeUI_sharingDome";
    public const string QCHomeUI_screenshotSharing = "QCHomeUI_screenshotSharing";
    public const string QCHomeUI_GetUrlOk = "QCHomeUI_GetUrlOk";
    public const string QCHomeUI_SAVESUCCESS = "QCHomeUI_SAVESUCCESS";
	public const string QCHomeUI_Demo = "QCHomeUI_Demo";
    public const string QCHomeUI_StartDome = "QCHomeUI_StartDome";
    public const string QCHomeUI_AddMyHome = "QCHomeUI_AddMyHome";

    public const string QCHomeUI_SavePanelPage = "QCHomeUI_SavePanelPage";

    /// <summary>
    /// Prefixed with the mediator name, unlike the other constants, whose values equal their own
    /// identifiers.
    /// </summary>
    public const string UPDATE_MORE_BTN_SELECT_STATE = "QCHomeUIMediator_UPDATE_MORE_BTN_SELECT_STATE";

    public QCHomeUIMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
	{
	}

	/// <summary>
	/// The view component cast to QCHomeUIPage. It is null when no component was given or the
	/// component is another type, and then the two cases that call into it throw
	/// NullReferenceException.
	/// </summary>
	public QCHomeUIPage view
	{
		get
		{
			return ViewComponent as QCHomeUIPage;
		}
	}

	public override IList<string> ListNotificationInterests()
	{
        return new List<string>()
        {
            "view_enter_event",

            "QCHouseTool_DoBeforeEntering",
            "QCHouseTool_DoBeforeLeaving",

            QCHomeUI_back,
            QCHomeUI_rotate,
            QCHomeUI_indoor,
            QCHomeUI_aerialView,
            QCHomeUI_overLooking,
            QCHomeUI_sharingDome,
            QCHomeUISDS_back,
            QCHomeUI_screenshotSharing,
            QCHomeUI_GetUrlOk,
            QCHomeUI_SAVESUCCESS,
			QCHomeUI_Demo,
            QCHomeUI_StartDome,
            QCHomeUI_AddMyHome,

            QCHomeUI_SavePanelPage,
            UPDATE_MORE_BTN_SELECT_STATE
        };
    }

	public override void HandleNotification(INotification notification)
	{
		// Forwarded cases keep the notification name as the type so the single "QCHomeUICommand"
		// command can tell them apart. For example, QCHomeUI_rotate with a null body is re-sent as
		// ("QCHomeUICommand", null, "QCHomeUI_rotate").
		switch(notification.Name)
		{
		case "view_enter_event":
			// Enter events for other views share this notification name, so the type filters them
			// out.
			if(notification.Type == NAME)
			{
				view.SetData(notification.Body);
			}		
			break;

        case "QCHouseTool_DoBeforeEntering":
            SendNotification("QCHomeUICommand", notification.Body, "QCHouseTool_DoBeforeEntering");
            break;
        case "QCHouseTool_DoBeforeLeaving":
            SendNotification("QCHomeUICommand", notification.Body, "QCHouseTool_DoBeforeLeaving");
            break;

        case QCHomeUI_back:
            SendNotification("QCHomeUICommand", notification.Body, QCHomeUI_back);
            break;
        case QCHomeUI_rotate:
            SendNotification("QCHomeUICommand", notification.Body, QCHomeUI_rotate);
            break;
        case QCHomeUI_indoor:
            SendNotification("QCHomeUICommand", notification.Body, QCHomeUI_indoor);
            break;
        case QCHomeUI_aerialView:
            SendNotification("QCHomeUICommand", notification.Body, QCHomeUI_aerialView);
            break;
        case QCHomeUI_overLooking:
            SendNotification("QCHomeUICommand", notification.Body, QCHomeUI_overLooking);
            break;
        case QCHomeUI_sharingDome:
            SendNotification("QCHomeUICommand", notification.Body, QCHomeUI_sharingDome);
            break;
        case QCHomeUISDS_back:
            SendNotification("QCHomeUICommand", notification.Body, QCHomeUISDS_back);
            break;
        case QCHomeUI_screenshotSharing:
            SendNotification("QCHomeUICommand", notification.Body, QCHomeUI_screenshotSharing);
            break;
        case QCHomeUI_GetUrlOk:
            SendNotification("QCHomeUICommand", notification.Body, QCHomeUI_GetUrlOk);
            break;
        case QCHomeUI_SAVESUCCESS:
            SendNotification("QCHomeUICommand", notification.Body, QCHomeUI_SAVESUCCESS);
            break;
        case QCHomeUI_Demo:
            SendNotification("QCHomeUICommand", notification.Body, QCHomeUI_Demo);
            break;
        case QCHomeUI_StartDome:
            SendNotification("QCHomeUICommand", notification.Body, QCHomeUI_StartDome);
            break;
        case QCHomeUI_AddMyHome:
            SendNotification("QCHomeUICommand", notification.Body, QCHomeUI_AddMyHome);
            break;
        case QCHomeUI_SavePanelPage:
            SendNotification("QCHomeUICommand", notification.Body, QCHomeUI_SavePanelPage);
            break;
        case UPDATE_MORE_BTN_SELECT_STATE:
            // The body is unboxed to bool, so any other body, null included, throws instead of
            // updating the image.
            view.UpdateMyHomeMorBtnSelected((bool)notification.Body);
            break;
        }
    }
}
