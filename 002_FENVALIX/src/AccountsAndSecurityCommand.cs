/*
 * Carries out the accounts-and-security actions. AccountsAndSecurityMediator forwards both button
 * clicks and network success names under NAME, with the original name as Type. Execute reads input
 * fields from mediator.view, checks them in a fixed order, and shows a TextDataManager text in
 * RemainText or through GlobalPromptMediator. When the checks pass, it calls an AppProxy Send_
 * method. Success branches update the view or the proxy, then send RefreshUI, which the mediator
 * answers by clearing the inputs. A login-password change stops the heartbeat and calls LogOut.
 * The logout success clears the layer history and shows QCLogin.
 */
using UnityEngine.Events;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using System;
using System.Collections.Generic;

public class AccountsAndSecurityCommand : SimpleCommand
{
    public new const string NAME = "AccountsAndSecurityCommand";

    public bool isCanSee;

    public bool isCanSee2;

    private static Dictionary<string, int> pj = null;

    private AccountsAndSecurityMediator _mediator;
	
	private AppProxy _proxy;

	public AccountsAndSecurityCommand() : base()
    {
    }

    /// <summary>
    /// Every branch reads mediator.view or proxy, so both lookups must succeed before the switch
    /// runs.
    /// </summary>
    public override void Execute(INotification notification)
    {
        if (mediator == null)
            return;
        if (proxy == null)
            return;
		
		switch(notification.Type)
		{
			case AccountsAndSecurityMediator.ACCOUNTSANDSECURITY_BACKBTN_CLICK:
                SendNotification("ui_back_last_page");
				break;
			case AccountsAndSecurityMediator.ACCOUNTSANDSECURITY_TELVERIFICATIONBTN_CLICK:
                SendNotification("ui_show_view", "OldTelAuthentication");
				break;
			// The first failing check wins. The order is: empty email gives text 8, empty code
			// gives text 10, a badly formed email gives 8, and a badly formed code gives 10. For
			// example, "abc" with code "123456" fails EmailMatch and shows 8.
			case AccountsAndSecurityMediator.ACCOUNTSANDSECURITY_FIXBINDEMAILNEXTBTN_CLICK:
				if(string.IsNullOrEmpty(mediator.view.NewEmailInput.text)) {
					mediator.view.RemainText.text = TextDataManager.Instance.GetText(8);
				} else if(string.IsNullOrEmpty(mediator.view.NewEmailVerificationCodeInput.text)) {
					mediator.view.RemainText.text = TextDataManager.Instance.GetText(10);
				} else if(UnityUtilTools.EmailMatch(mediator.view.NewEmailInput.text)) {
					if(!UnityUtilTools.VerificationCodeMatch(mediator.view.NewEmailVerificationCodeInput.text)) {
						mediator.view.RemainText.text = TextDataManager.Instance.GetText(10);
					} else {
                        proxy.Send_ChangeBindEmail(mediator.view.NewEmailInput.text, mediator.view.NewEmailVerificationCodeInput.text);
					}
				} else {
					mediator.view.RemainText.text = TextDataManager.Instance.GetText(8);
				}
				break;
			// Reads NewEmailInput again at the time of the response, so the field must still hold
			// the address that was sent. RefreshUI is sent last because it clears that field.
			case "net_api_succeeduser/info/v1/email/change":
				proxy.ChangeEmail(mediator.view.NewEmailInput.text);
				SendNotification("GlobalPromptMediator","新邮箱绑定成功");
				mediator.view.EmailNum.text = mediator.view.NewEmailInput.text;
                SendNotification("RefreshUI");
				break;
			// The code request goes to the mobile number stored in AppProxy user info. When that
			// number is empty, nothing is sent and no prompt is shown.
			case AccountsAndSecurityMediator.ACCOUNTSANDSECURITY_FIXLOGINPASSWORDGETCODEBTN_CLICK:
				SendGetTelCodeVO sendGetTelCodeVO1 = new SendGetTelCodeVO();
				if(!string.IsNullOrEmpty(proxy.getalluserinfoVO.mobile)) {
					sendGetTelCodeVO1.mobile = proxy.getalluserinfoVO.mobile;
					sendGetTelCodeVO1.type = 6;
					proxy.Send_GetTelCode1(sendGetTelCodeVO1);
					// TextChange gets one key per code button: "1" here, "2" for the pay-password
					// code, "3" for the email code.
					mediator.view.TextChange("1");
				}
				break;
			// The first failing check wins: empty code, empty password, badly formed code, then a
			// password shorter than 6 characters. For example, a valid code with the password
			// "abc" (length 3) shows text 13. Only the length prompt is sent without the mediator
			// name as Type.
			case AccountsAndSecurityMediator.ACCOUNTSANDSECURITY_FIXLOGINPASSWORDOKBTN_CLICK:
				if(string.IsNullOrEmpty(mediator.view.VerificationInput.text)) {
                    SendNotification("GlobalPromptMediator", TextDataManager.Instance.GetText(107),mediator.MediatorName);
                }
				else if(string.IsNullOrEmpty(mediator.view.NewPasswordInput.text)) {
                    SendNotification("GlobalPromptMediator", TextDataManager.Instance.GetText(14), mediator.MediatorName);

                }
				else if(!UnityUtilTools.VerificationCodeMatch(mediator.view.VerificationInput.text)) {
                    SendNotification("GlobalPromptMediator", TextDataManager.Instance.GetText(10), mediator.MediatorName);
                }
				else if(mediator.view.NewPasswordInput.text.Length < 6) {
					SendNotification("GlobalPromptMediator",TextDataManager.Instance.GetText(13));
                } else {
					SendChangePasswordVO sendChangePasswordVO = new SendChangePasswordVO();
					sendChangePasswordVO.verificationCode = mediator.view.VerificationInput.text;
					sendChangePasswordVO.pwd = mediator.view.NewPasswordInput.text;
					proxy.Send_ChangeLoginPassword(sendChangePasswordVO);
                    
                }
				break;
			// Mobile is not checked here. The mediator opens this tab only when a mobile number is
			// stored.
			case AccountsAndSecurityMediator.ACCOUNTSANDSECURITY_FIXPAYPASSWORDGETCODEBTN_CLICK:
				proxy.Send_PayPhoneVerificationCode();
				mediator.view.TextChange("2");
				break;
			// The code must be exactly 6 characters long. For example, "12345" is non-empty but
			// has length 5, so text 10 is shown. The new password must be at least 6 characters.
			case AccountsAndSecurityMediator.ACCOUNTSANDSECURITY_FIXPAYPASSWORDOKBTN_CLICK:
				if(string.IsNullOrEmpty(mediator.view.FixPayPasswordVerificationCodeInput.text)) {
					SendNotification("GlobalPromptMediator", TextDataManager.Instance.GetText(10),mediator.MediatorName);
                }
				else if(string.IsNullOrEmpty(mediator.view.FixPayPasswordNewPasswordInput.text)) {
					SendNotification("GlobalPromptMediator", TextDataManager.Instance.GetText(13),mediator.MediatorName);
                }
				else if(mediator.view.FixPayPasswordVerificationCodeInput.text.Length != 6) {
					SendNotification("GlobalPromptMediator", TextDataManager.Instance.GetText(10),mediator.MediatorName);
                }
				else if(mediator.view.FixPayPasswordNewPasswordInput.text.Length < 6) {
					SendNotification("GlobalPromptMediator",TextDataManager.Instance.GetText(13));
                } else {
					SendPayChangePasswordCodeVO sendPayChangePasswordCodeVO = new SendPayChangePasswordCodeVO();
					sendPayChangePasswordCodeVO.VerificationCode = mediator.view.FixPayPasswordVerificationCodeInput.text;
					sendPayChangePasswordCodeVO.Paypassword = mediator.view.FixPayPasswordNewPasswordInput.text;
					// The single new-password field fills both Paypassword and PayAgainpassword.
					sendPayChangePasswordCodeVO.PayAgainpassword = mediator.view.FixPayPasswordNewPasswordInput.text;
					proxy.Send_MobilePayChangePassword(sendPayChangePasswordCodeVO);
                }
				break;
			case "net_api_succeedMy_MobileChangeasset/account/v1/pwd/reset":
				SendNotification("GlobalPromptMediator","支付密码修改成功");
				SendNotification("RefreshUI");
				break;
			// Only the email format is checked before the code is requested.
			case AccountsAndSecurityMediator.ACCOUNTSANDSECURITY_GETNEWEMAILVERIFICATIONBTN_CLICK:
                if (!UnityUtilTools.EmailMatch(mediator.view.NewEmailInput.text)) {
                    mediator.view.RemainText.text = TextDataManager.Instance.GetText(8);
                } else {
                    SendGetEmailCodeVO sendGetEmailCodeVO = new SendGetEmailCodeVO();
                    sendGetEmailCodeVO.email = mediator.view.NewEmailInput.text;
                    sendGetEmailCodeVO.type = 4;
                    proxy.Send_GetEmailCode(sendGetEmailCodeVO);
                    mediator.view.TextChange("3");
                }
				break;
			// After a login-password change, the user is logged out locally. The server logout
			// result arrives later as the case below.
			case "net_api_succeeduser/info/v1/mobile/pwd/change":
				SendNotification("GlobalPromptMediator","登录密码修改成功,请重新登录");
				SendNotification("RefreshUI");
				HeartBeat.instance.StopHeartBeat();
				proxy.LogOut();
				break;
			case "net_api_succeeduser/logout/v1/user/out":
				SendNotification("WyImHandle", null, "IM_LoginExit");
				// The layer history is cleared before QCLogin is shown.
				SendNotification("ui_clear_layer_history");
				SendNotification("ui_show_view", "QCLogin");
				break;
		}
    }

    public AccountsAndSecurityMediator mediator
    {
        get
        {
            // Cached once non-null. A failed lookup is retried on the next access.
            if (_mediator == null)
                _mediator = Facade.RetrieveMediator(AccountsAndSecurityMediator.NAME) as AccountsAndSecurityMediator;
            return _mediator;
        }
    }
	
	public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
                _proxy = Facade.RetrieveProxy(AppProxy.NAME) as AppProxy;
            return _proxy;
        }
    }
}
