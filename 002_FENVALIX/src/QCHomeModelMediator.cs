/*
 * Routes four notifications for the home model view. Load, failure and camera-state notifications
 * go to "QCHomeModelCommand", with their own name as the type so one command can branch on it. A
 * successful house load is handled here instead: if the home UI page is open, it shows a prompt
 * and hands the body list and this mediator's page to HouseModelController.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class QCHomeModelMediator : Mediator
{
	public new const string NAME = "QCHomeModelMediator";
	public const string QCHomeModel_LoadModel = "QCHomeModel_LoadModel";
	public const string QCHomeModel_cameraState = "QCHomeModel_cameraState";

	public QCHomeModelMediator(string mediatorName = null,object viewComponent = null) : base(mediatorName, viewComponent){ }

	public override IList<string> ListNotificationInterests(){
		return new List<string>
		{
			QCHomeModel_LoadModel,
			"houseload_fail",
			"houseload_successful",
			QCHomeModel_cameraState,
		};
	}

	public override void HandleNotification(INotification notification){
		switch (notification.Name){
			case QCHomeModel_LoadModel:
				SendNotification("QCHomeModelCommand", null, QCHomeModel_LoadModel);
				break;
			case "houseload_fail":
				SendNotification("QCHomeModelCommand",null,"houseload_fail");
				break;
			case "houseload_successful":
				// GameObject converts to false when Find returns null, so a success that arrives
				// while that page clone is absent is silently dropped.
				if (GameObject.Find("UIRoot/LayerUI/QCHomeUIPage(Clone)"))
				{
					SendNotification("GlobalPromptMediator",("户型下载成功"));
					// This is a direct cast, so a body of any other type throws here, while a null
					// body passes on as a null list.
					List<string> lists = ((List<string>)notification.Body);
					HouseModelController.instance.LoadMyModel(lists, view);
				}
				break;
			case QCHomeModel_cameraState:
				SendNotification("QCHomeModelCommand", notification.Body, QCHomeModel_cameraState);
				break;
		}
	}

	/// <summary>
	/// This is null when the view component is missing or is not a QCHomeModelPage, and LoadMyModel
	/// then receives null.
	/// </summary>
	public QCHomeModelPage view => ViewComponent as QCHomeModelPage;

}
