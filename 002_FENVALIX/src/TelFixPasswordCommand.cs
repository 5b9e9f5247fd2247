/*
 * Carries out the password reset by phone. The mediator forwards page clicks and server replies
 * here, each under this command's name with the event string as Type. Get-code checks the phone
 * number and requests a code, and the code reply starts the page countdown. Confirm validates
 * phone, code and passwords, shows one error text in RemainText and stops at the first failure,
 * and otherwise sends the reset request. The success reply shows a prompt and opens the login
 * view.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;

public class TelFixPasswordCommand : SimpleCommand
{
	public const string NAME = "TelFixPasswordCommand";
	
	private TelFixPasswordMediator _mediator;
	public TelFixPasswordMediator mediator {
		get {
			if (_mediator == null)
			{
				_mediator = this.Facade.RetrieveMediator("TelFixPasswordMediator") as TelFixPasswordMediator;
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
	
	public TelFixPasswordCommand ()
	{
	}
	
	/// <summary>
	/// Returns early unless both TelFixPasswordMediator and AppProxy are registered, since most
	/// cases read the page through the mediator or call the proxy.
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
			case "telfixpassword_onbackbtn_click":
				SendNotification("ui_back_last_page", null);
				break;
			case "telfixpassword_onconfirmpasswordbtn_click":
				// The phone check uses the selected country's id cast to ECountrytype;
				// CurrentCountData is set by the page's dropdown.
				if (!UnityUtilTools.MobilePhoneMatch((ECountrytype)mediator.view.CurrentCountData.id, mediator.view.TelInput.text))
				{
					mediator.view.RemainText.text = TextDataManager.Instance.GetText(9);
					return;
				}
				if (!UnityUtilTools.VerificationCodeMatch(mediator.view.VerificationCodeInput.text))
				{
					mediator.view.RemainText.text = TextDataManager.Instance.GetText(10);
					return;
				}
				// Checked in this order: either field empty gives text 13, different passwords
				// give 14, then fewer than 6 characters gives 13. For example, "abc12" in both
				// fields passes the first two checks and fails the length check.
				if (string.IsNullOrEmpty(mediator.view.SettingPasswordInput.text) || string.IsNullOrEmpty(mediator.view.ConfirmPasswordInput.text))
				{
					mediator.view.RemainText.text = TextDataManager.Instance.GetText(13);
				}
				else if(mediator.view.SettingPasswordInput.text.Length != mediator.view.ConfirmPasswordInput.text.Length ||
				   mediator.view.SettingPasswordInput.text != mediator.view.ConfirmPasswordInput.text)
				{
					mediator.view.RemainText.text = TextDataManager.Instance.GetText(14);
				}
				else if(mediator.view.SettingPasswordInput.text.Length < 6 || mediator.view.ConfirmPasswordInput.text.Length < 6)
				{
					mediator.view.RemainText.text = TextDataManager.Instance.GetText(13);
				}
				else
				{
					// The area code comes from the selected country and is sent as a string along
					// with the phone, code and new password.
					SendTelFindLoginPasswordVO telFindLoginPasswordVO = new SendTelFindLoginPasswordVO();
					telFindLoginPasswordVO.areaCode = mediator.view.CurrentCountData.areCode.ToString();
					telFindLoginPasswordVO.mobile = mediator.view.TelInput.text;
					telFindLoginPasswordVO.verificationCode = mediator.view.VerificationCodeInput.text;
					telFindLoginPasswordVO.password = mediator.view.SettingPasswordInput.text;
					proxy.Send_GetTelFindLoginPassword(telFindLoginPasswordVO);
				}
				break;
			case "telfixpassword_ongetcodebtn_click":
				if (UnityUtilTools.MobilePhoneMatch((ECountrytype)mediator.view.CurrentCountData.id, mediator.view.TelInput.text)) {
					SendGetTelCodeVO sendGetTelCodeVO = new SendGetTelCodeVO();
					sendGetTelCodeVO.areaCode = mediator.view.CurrentCountData.areCode.ToString();
					sendGetTelCodeVO.mobile = mediator.view.TelInput.text;
					// Request type 3 is sent with the phone data; for a number that fails the
					// country check, text 9 is shown and nothing is sent.
					sendGetTelCodeVO.type = 3;
					proxy.Send_GetTelCode(sendGetTelCodeVO);
				}else {
					mediator.view.RemainText.text = TextDataManager.Instance.GetText(9);
				}	break;
			case "user/register/v1/mobile/code/get":
				mediator.view.StartCountDown();
				break;
			case "net_successuser/login/v1/mobile/pwd/found":
				SendNotification("GlobalPromptMediator", "修改成功");
				SendNotification("ui_show_view", "QCLogin");
				break;
			case TelFixPasswordMediator.CHANGETEL_DROPDOWN_TIPS:
				SendNotification("GlobalPromptMediator", notification.Body, mediator.MediatorName);
				break;
			default:
				break;
		}
	}
}
