/*
 * Forwards the save panel's click and success messages to SavePanelCommand, typed with their own
 * names, and passes entry data to the view. Unlike the receive popup, entry here calls only
 * SetData, not Init.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class SavePanelMediator : Mediator 
{
		/// <summary>
		/// 用于注册ID使用
		/// </summary>
		public new const string NAME = "SavePanelMediator";
	public const string SavePanel_SaveHouseData_Click = "SavePanel_SaveHouseData_Click";
	public const string SavePanel_SAVESUCCESS = "SavePanel_SAVESUCCESS";
	#region Constructors
		
	public SavePanelMediator(string mediatorName = null, object viewComponent = null ) : base(mediatorName,viewComponent)
	{

	}
	#endregion

	#region IMediator Members
	
	override public IList<string> ListNotificationInterests()
	{
            return new List<string>()
            {
			SavePanel_SaveHouseData_Click,
            UIViewBase.EVENT_VIEW_ENTER,
			SavePanel_SAVESUCCESS

			};
	}

	override public void HandleNotification( INotification notification )
	{
			switch (notification.Name)
			{
				case SavePanel_SaveHouseData_Click:
					SendNotification("SavePanelCommand",notification.Body,SavePanel_SaveHouseData_Click);
					break;
				case SavePanelMediator.SavePanel_SAVESUCCESS:
					SendNotification("SavePanelCommand", notification.Body, SavePanel_SAVESUCCESS);
					break;
				case UIViewBase.EVENT_VIEW_ENTER:
						// Only the view-enter notification typed with this mediator's name is
						// handled; its body becomes the panel's cover Url.
						if (notification.Type == NAME)
						{
								view.SetData(notification.Body);
						}
						break;
			}
	}
	#endregion

	#region Services
	#endregion
	
	#region Handlers
	#endregion
	
	#region Local
	
	public SavePanelPage  view
	{
		get
		{
			// Null if the view component is not a SavePanelPage.
			return ViewComponent as SavePanelPage;
		}
	}
	#endregion
}
