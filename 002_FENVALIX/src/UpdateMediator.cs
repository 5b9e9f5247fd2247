/*
 * Forwards the update page's load event to UpdateCommand, sending it under the command's name with
 * the event as Type.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections;
using System.Collections.Generic;


public class UpdateMediator : Mediator
{
	public new const string NAME = "UpdateMediator";
	/// <summary>
	/// Dispatched by UpdatePage's download button and matched as the Type in UpdateCommand.
	/// </summary>
	public const string LOAD = "UpdateMediatorload";
	public UpdateMediator (string mediatorName = null, object viewComponent = null) : base (mediatorName, viewComponent)
	{
	}

	public UpdatePage view {
		get {
			return this.ViewComponent as UpdatePage;
		}
	}
	
	public override IList<string> ListNotificationInterests ()
	{
		List<string> lst = new List<string> {
			LOAD,		
		};
		return lst;
	}
	
	public override void HandleNotification (INotification notification)
	{
		switch (notification.Name) {
			case LOAD:
				SendNotification("UpdateCommand", null, LOAD);
				break;
			default:
				break;
		}
	}	
}
