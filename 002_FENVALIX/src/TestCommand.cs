/*
 * Handles test page actions relayed by TestMediator. Two clicks open views, the test button asks
 * AppProxy for one fixed house, a download-complete notice shows a prompt, and the chat click does
 * nothing.
 */
using System;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;

public class TestCommand : SimpleCommand
{
	public const string NAME = "TestCommand";

	private TestMediator _mediator;
	public TestMediator mediator {
		get {
			if (_mediator == null)
			{
				_mediator = this.Facade.RetrieveMediator("TestMediator") as TestMediator;
			}
			return _mediator;
		}
	}

	private AppProxy _proxy;
	public AppProxy proxy {
		get {
			if (_proxy == null)
			{
				_proxy = this.Facade.RetrieveProxy("AppProxy") as AppProxy;
			}
			return _proxy;
		}
	}

	public TestCommand () {
	}

	/// <summary>
	/// Stops unless TestMediator and AppProxy are both registered. The action is chosen by Type
	/// because the Name is this command's own.
	/// </summary>
	public override void Execute(INotification notification) {
		if (mediator == null) {
			return;
		}
		if (proxy == null) {
			return;
		}

		string type = notification.Type;
		switch (type) {			
			case "test_mypagebtn_click":
				SendNotification("ui_show_view", "My");
				break;
			case "test_select_click":
				SendNotification("ui_show_view", "CommunitySelectMap");
				break;
			case "test_chat_click":
				break;
			case TestMediator.TEST_BTN_CLICK:
				proxy.HouseGet("313721786082811904");
				break;
			case "DownloadSuccessful":
				SendNotification("GlobalPromptMediator", "户型下载完毕");
				break;
			default:
				break;
		}
	}
}
