/*
 * Connects the message page to the command layer. The page dispatches one of these notification
 * names, and HandleNotification either updates the page, forwards the request as
 * "MainMessageCommand" with the original name as its type, or does both. Tab clicks first restyle
 * the tabs and empty the list through the page, then forward the request, so new data always lands
 * in an empty list. DATAS_CHANGE and DELETE_DATASUCCEES pass their bodies straight into page
 * methods.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

using System.Collections.Generic;

public class MainMessageMediator : Mediator
{
	/// <summary>
	/// Every name below starts with NAME. The page also passes NAME as the type of its dispatches,
	/// which the "view_enter_event" case checks.
	/// </summary>
	public const string NAME = "MainMessageMediator";


	public const string QMERCHANT_CLICK = NAME + "qmerchant_click";

	public const string QHOME_CLICK = NAME + "qhome_click";

	public const string QFRIEND_CLICK = NAME + "qfriend_click";

	public const string FOURD_CLICK = NAME + "four_click";

	public const string TWOD_CLICK = NAME + "twod_click";

	public const string QFAMILY_CLICK = NAME + "qfamily_click";
	public const string LONG_PRESS = NAME + "long_press";

	public const string SELECT_CLICK = NAME + "select_click";

	public const string  COLLECT_CLICK = NAME + "collect_click";

	public const string COLLECT_DATASUCCEES = NAME + "collect_datasuccees";

	public const string DELETE_CLCIK = NAME + "delete_click";
	public const string DELETE_DATASUCCEES = NAME + "delete_datasuccees";
	public const string MASK_CLICK = NAME + "mask_click";

	public const string UPDATEPAGE = NAME + "updatepage";

	public const string ENABLE_INIT = NAME + "ebable_init";

	public const string DATAS_CHANGE = NAME + "datas_change";

	public MainMessageMediator(string mediatorName = null, object viewComponent = null)
		: base(mediatorName, viewComponent)
	{
	}

	/// <summary>
	/// Any name handled in HandleNotification must be listed here, because PureMVC only delivers
	/// notifications a mediator declares interest in.
	/// </summary>
	public override IList<string> ListNotificationInterests()
	{
		return new List<string>
		{
			QMERCHANT_CLICK,
			QHOME_CLICK,
			QFRIEND_CLICK,
            FOURD_CLICK,
            COLLECT_DATASUCCEES,
            DELETE_DATASUCCEES,
            TWOD_CLICK,
            QFAMILY_CLICK,
            LONG_PRESS,
            SELECT_CLICK,
            COLLECT_CLICK,
            DATAS_CHANGE,
            UPDATEPAGE,
            DELETE_CLCIK,
            MASK_CLICK,
            ENABLE_INIT,
			"view_enter_event",
		};
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
			case QMERCHANT_CLICK:
				// Passing null as the second argument leaves the type tab group unchanged. ReshTab
				// also clears the list before the command is asked for data.
				view.ReshTab(QMERCHANT_CLICK, null);

                SendNotification("MainMessageCommand", null, QMERCHANT_CLICK);
				break;
			case QHOME_CLICK:
				view.ReshTab(QHOME_CLICK, null);
				SendNotification("MainMessageCommand", null, QHOME_CLICK);
				break;
			case QFRIEND_CLICK:
				view.ReshTab(QFRIEND_CLICK, null);
					SendNotification("MainMessageCommand", null, QFRIEND_CLICK);
				break;

			case FOURD_CLICK:
				// This is the mirror case: the first tab group stays as it is and only the type
				// tab group changes.
				view.ReshTab(null, FOURD_CLICK);
				SendNotification("MainMessageCommand", null, FOURD_CLICK);
				break;

			case TWOD_CLICK:
				view.ReshTab(null,TWOD_CLICK);
				SendNotification("MainMessageCommand", null, TWOD_CLICK);
				break;

			case QFAMILY_CLICK:
				// No ReshTab call is made here; the page's QFamily_Click clears its data itself
				// before dispatching this name.
				SendNotification("MainMessageCommand", null, QFAMILY_CLICK);
				break;

			case LONG_PRESS:
				// Stores the pressed item and shows the mask. A later MASK_CLICK depends on this
				// stored item.
				view.ReshDelete(notification.Body);
				break;

            case ENABLE_INIT:
                // Restyles both tab groups, then clears the list, before the command is notified.
                view.ReshTab(QMERCHANT_CLICK, FOURD_CLICK);
                view.SetData(null);
				SendNotification("MainMessageCommand", null, ENABLE_INIT);
				break;

			case MASK_CLICK:
				view.ReshMask();
				break;

            case SELECT_CLICK:
	            SendNotification("MainMessageCommand",notification.Body,SELECT_CLICK);
	            break;

			case COLLECT_CLICK:
				SendNotification("MainMessageCommand", notification.Body, COLLECT_CLICK);
		        break;

            case DELETE_CLCIK:
		        SendNotification("MainMessageCommand", notification.Body, DELETE_CLCIK);
                break;

            case DELETE_DATASUCCEES:
		        // The body is turned into a string and used as the id to match.
		        view.DeleteMainMessage(notification.Body.ToString());
                break;

			case DATAS_CHANGE:
				view.SetData(notification.Body);
				break;

	        case UPDATEPAGE:
		        SendNotification("MainMessageCommand", null, UPDATEPAGE);
		        break;
			case "view_enter_event":
				// Only enter events whose type is NAME reach Init, so enter events meant for other
				// views are ignored.
				if (notification.Type == MainMessageMediator.NAME)
				{
					view.Init(notification.Body);
				}
				break;
		}
	}

	public MainMessagePage view
	{
		// Returns null when the view component is not a MainMessagePage.
		get { return ViewComponent as MainMessagePage; }
	}
}
