/*
 * Runs the update download action: when UpdateMediator forwards its load event as the Type, the
 * command opens a fixed download address through Application.OpenURL.
 */
using System;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class UpdateCommand : SimpleCommand
{
	public new const string NAME = "UpdateCommand";
	
	public UpdateCommand ()
	{
	}
	
	private UpdateMediator _mediator;
	public UpdateMediator mediator {
		get {
			if (_mediator == null)
			{
				_mediator = this.Facade.RetrieveMediator("UpdateMediator") as UpdateMediator;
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
	
	/// <summary>
	/// Returns early unless both UpdateMediator and AppProxy are registered.
	/// </summary>
	public override void Execute(INotification notification)
	{
		if (mediator == null)
			return;
		if (proxy == null)
			return;
		
		string type = notification.Type;
		switch (type) 
		{
			case UpdateMediator.LOAD:
				// The address passed to OpenURL is read back from the WWW object's url.
				WWW www = new WWW("https://fir.im/mellevo");
				Application.OpenURL(www.url);
				break;
			default:
				break;
		}
	}
}
