/*
 * Mediator for the test page. Some test events are acted on here directly, by opening views or
 * sending share data. The page's other clicks and the download notice are re-sent to TestCommand
 * under its name, with the original name as Type. On view_enter_event the page is reset and given
 * the body, but only when the event's Type is this mediator's name.
 */
using System;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections;
using System.Collections.Generic;

public class TestMediator : Mediator
{
	public new const string NAME = "TestMediator";

	public TestMediator (string mediatorName = null, object viewComponent = null) : base (mediatorName, viewComponent)
	{
	}

	public TestPage view {
		get {
			return this.ViewComponent as TestPage;
		}
	}

	/// <summary>
	/// Writes the point's x and y to the debug console, separated by "///".
	/// </summary>
	public void Test(Vector2 location){
		DebugConsole.Log (location.x+"///"+location.y);
	}

	public const string TEST1 = "TestMediatortest1";
	public const string TEST2 = "TestMediatortest2";
	public const string TEST3 = "TestMediatortest3";
	public const string TEST4 = "TestMediatortest4";
	public const string HOUSETOOL = "TestMediatorHOUSETOOL";
	public const string TEST_MYPAGEBTN_CLICK = "test_mypagebtn_click";
	public const string TEST_SELECT_CLICK = "test_select_click";
	public const string TEST_CHAT_CLICK = "test_chat_click";
	/// <summary>
	/// Its value differs from its name; it must match the string TestPage dispatches from its Btn
	/// button.
	/// </summary>
	public const string TEST_BTN_CLICK = "text_btn_click";

	public override IList<string> ListNotificationInterests ()
	{
		List<string> lst = new List<string> {
			TEST1,
			TEST2,
			TEST3,
			TEST4,
			HOUSETOOL,
			TEST_MYPAGEBTN_CLICK,
			"view_enter_event",
			TEST_SELECT_CLICK,
			TEST_CHAT_CLICK,
			TEST_BTN_CLICK,
			"DownloadSuccessful",
		};
		return lst;
	}

	public override void HandleNotification (INotification notification)
	{
		switch (notification.Name) {
			case TEST1:
				SendNotification("ui_show_view","QiFriends");
				break;
			case TEST2:
			break;
			case TEST3:
				// Builds share data with one house id and an empty title, asks for the share view,
				// then sends the data to ShareToSelectFriendCommand with the init type.
				HouseAndReciveData data = new HouseAndReciveData();
				data.houseShareList = new List<string>{"231321314"};
				data.title = string.Empty;
				SendNotification("ui_show_view","ShareToSelectFriend");
				SendNotification("ShareToSelectFriendCommand", data, "ShareToSelectFriendMediatorinitdata");
				break;
			case TEST4:
				SendNotification("ui_show_view","MyPlan");
				break;
			case HOUSETOOL:
			break;
			case "view_enter_event":
				// Acts only when the Type names this mediator; Init runs before SetData receives
				// the body.
				if (notification.Type == NAME) {
					view.Init();
					view.SetData(notification.Body);
				}
				break;
			case TEST_MYPAGEBTN_CLICK:
				SendNotification("TestCommand", null, TEST_MYPAGEBTN_CLICK);
				break;
			case TEST_SELECT_CLICK:
				SendNotification("TestCommand", null, TEST_SELECT_CLICK);
				break;
			case TEST_CHAT_CLICK:
				SendNotification("TestCommand", null, TEST_CHAT_CLICK);
				break;
			case TEST_BTN_CLICK:
				SendNotification("TestCommand", null, TEST_BTN_CLICK);
				break;
			case "DownloadSuccessful":
				SendNotification("TestCommand", null, "DownloadSuccessful");
				break;
			default:
			break;
		}
	}
}
