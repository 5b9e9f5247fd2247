/*
 * Carries out the phone-binding verification screen's actions, chosen by notification.Type, which
 * BindTelAuthenticationMediator sets to the name it received. It reads the area code and number
 * from the view's newsVO and the typed code from its input field, and sends bind and get-code
 * requests through AppProxy. When the bind success notification arrives, it records the number
 * with ChangeTel, shows a prompt and opens IDSettingPage. Execute does nothing unless both the
 * mediator and AppProxy are registered.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core;

public class BindTelAuthenticationCommand : SimpleCommand

{
	new public const string NAME = "BindTelAuthenticationCommand";

	private BindTelAuthenticationMediator _mediator = null;
	public BindTelAuthenticationMediator mediator 
	{
		get
		{
			if (_mediator == null)
			{
				_mediator = Facade.RetrieveMediator (BindTelAuthenticationMediator.NAME) as BindTelAuthenticationMediator;
			}
			return _mediator;
		}
	}

	private AppProxy _proxy = null;
	public AppProxy proxy 
	{
		get
		{
			if (_proxy == null)
			{
				_proxy = Facade.RetrieveProxy (AppProxy.NAME) as AppProxy;
			}
			return _proxy;
		}
	}


	public override void Execute (INotification notification)
	{
		if (mediator == null)
		{
			return;
		}

		if (proxy == null)
		{
			return;
		}


		switch (notification.Type)
		{
			// These case labels are literal copies of the mediator's constants, spelling included,
			// so changing either side breaks the match.
			case "bindtelauthentiacation_backbtn_click":
                    SendNotification("ui_back_last_page");
				break;
			case "bindtelauthentiacation_closebtn_click":
                    SendNotification("ui_show_view", IDSettingPage.NAME);
                    break;
			case "bindtelauthentiacation_nextbtn_click":
                    SendBindTelVO vo = new SendBindTelVO();
                    vo.areaCode = mediator.view.newsVO.AreaCode;
                    vo.mobile = mediator.view.newsVO.mobile;
                vo.verificationCode = mediator.view.VerificationInput.text;
                proxy.Send_OtherBindTel(vo);
				break;

                case "view_enter_event":
                    break;
                case "net_api_succeeduser/info/v1/mobile/bind":
                    // The view's newsVO must still hold the bound number at this point, since
                    // ChangeTel reads it when the reply arrives.
                    proxy.ChangeTel(mediator.view.newsVO.mobile);
                    SendNotification("GlobalPromptMediator", "绑定手机号成功");
                    SendNotification("ui_show_view", IDSettingPage.NAME);
                    break;
            case "bindtelauthentication_getverificationcodebtn_click":
                SendGetTelCodeVO vo1 = new SendGetTelCodeVO();
                vo1.areaCode = mediator.view.newsVO.AreaCode;
                vo1.mobile = mediator.view.newsVO.mobile;
                vo1.type = 5;
                proxy.Send_GetTelCode(vo1);
                // The countdown starts as soon as the request is sent, without waiting for a
                // reply.
                mediator.view.StartCountDown();
                break;
        }
	}
}
