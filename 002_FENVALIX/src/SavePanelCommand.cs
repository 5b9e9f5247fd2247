/*
 * Turns a save-panel click into a saved house view record. It snapshots the player camera state,
 * classifies the room under the player, trims the cover Url, and sends the assembled
 * SendSave4DMessageVO through AppProxy.Add4DMessage. It then switches the house model controller
 * state, shows a prompt, clears the panel's text and removes the popup.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using FENVALIX;
using RALNOZA;
using RALNOZA.Core.Manager;
using FENVALIX.House;

public class SavePanelCommand : SimpleCommand
{
	/// <summary>
	/// 用于注册ID使用
	/// </summary>
	public new const string NAME = "SavePanelCommand";

		private SavePanelMediator _mediator;
		public SavePanelMediator mediator
		{
		get
			{
				if (_mediator == null) 
				{
					_mediator= Facade.RetrieveMediator("SavePanelMediator") as SavePanelMediator;
				}
				return _mediator;
			}
		}
		
		private AppProxy _proxy;
		public AppProxy proxy
		{
		get
			{
				if (_proxy == null) 
				{
					_proxy= Facade.RetrieveProxy("AppProxy") as AppProxy;
				}
				return _proxy;
			}
		}
		
		override public void Execute(INotification notification)    
		{
				if(mediator==null)
				{
					return;
				}
				if(proxy==null)
				{
					return;
				}
		switch (notification.Type)
		{
			case SavePanelMediator.SavePanel_SaveHouseData_Click:
					// The body must be a SaveDtaVO with a non-null Url; otherwise the Url lookup
					// below throws.
					SaveDtaVO SaveVO = notification.Body as SaveDtaVO;
					SendSave4DMessageVO value4d = new SendSave4DMessageVO();
					// Packs the player's position and rotation, the camera root and camera
					// transforms, the projection matrix and openText into one value, stored as the
					// record's extendData.
					var cameracache = HouseCameraManager.instance.cameraManager["Player"].housePosData(HouseCameraManager.instance.cameraManager["Player"].player.position,
																													   HouseCameraManager.instance.cameraManager["Player"].player.rotation,
																													   HouseCameraManager.instance.cameraManager["Player"].cameraRootTf.rotation,
																													   HouseCameraManager.instance.cameraManager["Player"].cameraTf.position,
																													   HouseCameraManager.instance.cameraManager["Player"].cameraTf.rotation,
																													   HouseCameraManager.instance.cameraManager["Player"].playerCamera.GetComponent<Camera>().projectionMatrix,
																													   HouseCameraManager.instance.cameraManager["Player"].openText);

				int value;
				// The room type comes from the display name of the room under the player's XZ
				// position. Both living room names map to 3, and an unknown name or no room maps to 99.
				var room = HouseHelper.GetRoomFromLocation((HouseCameraManager.instance.cameraManager["Player"].transform.position).XZToVector2());
				switch (room != null ? room.GetView<RoomView>().roomModel.displayName : null)
				{
					case "卧室": value = 1; break;
					case "洗手间": value = 2; break;
					case "客餐厅": value = 3; break;
					case "客厅": value = 3; break;
					case "阳台": value = 4; break;
					case "厨房":value = 5;break;
					default:value = 99;break;
				}

				// Keeps only what follows the first "resource" (8 characters); for example,
				// "a/resource/img/1.png" becomes "/img/1.png", and a Url without it is kept whole.
				int startIndex = SaveVO.Url.IndexOf("resource");
				if (startIndex != -1)
				{
					SaveVO.Url = SaveVO.Url.Substring(startIndex + 8);
				}
				value4d = new SendSave4DMessageVO()
				{
					homeHouseId = AppProxy.instance.getalluserinfoVO.homeHouseId,
					coverUrl = SaveVO.Url,
					type = 1,
					title = SaveVO.data,
					extendData = cameracache,
					roomType = value,
					status = 0
				};
				// homeHouseId comes from the cached user info on AppProxy; type 1 and status 0 are
				// fixed for every save.
				proxy.Add4DMessage(value4d);
				HouseModelController.instance.statid = StateID.QCHomeUIShareAndDemoPage;
				QCMessageManager.instance.Dispatch("GlobalPromptMediator", "已保存到我的琦创4D中", string.Empty);
				DebugConsole.Log("已保存到我的琦创4D中");
				// Clears the panel's input before the popup is removed.
				mediator.view.saveText.text = null;
				SendNotification(UIMediator.UI_REMOVE_VIEW, SavePanelPage.NAME, UIType.LAYER_POPUP);
				break;
			case SavePanelMediator.SavePanel_SAVESUCCESS:
				break;
		}
		}
}
