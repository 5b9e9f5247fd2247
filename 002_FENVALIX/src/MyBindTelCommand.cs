/*
 * Carries out the bind-phone page's actions, received from MyBindTelMediator with the event name
 * as the Type. Back returns to the previous page. Next checks the number against the selected
 * country's phone format. If it passes, the command opens BindTelAuthentication and passes the
 * number and area code. Dropdown tips are passed on to GlobalPromptMediator.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using RALNOZA.Core.Manager;

public class MyBindTelCommand : SimpleCommand
{
    public new const string NAME = "MyBindTelCommand";

    MyBindTelMediator _mediator;
    public MyBindTelMediator mediator { get { if (_mediator == null) _mediator = Facade.RetrieveMediator(MyBindTelMediator.NAME) as MyBindTelMediator; return _mediator; } }

    AppProxy _proxy;
    public AppProxy proxy { get { if (_proxy == null) _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy; return _proxy; } }

    public override void Execute(INotification notification)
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
            case MyBindTelMediator.MYBINDTEL_BACKBTN_CLICK:
                SendNotification("ui_back_last_page");
                break;
            case MyBindTelMediator.MYBINDTEL_NEXTBTN_CLICK:
                // An empty number and a wrong format both show the same prompt.
                if (string.IsNullOrEmpty(mediator.view.TelInput.text))
                {
                    SendNotification("GlobalPromptMediator", "请输入正确的手机号");
                    return;
                }
                else if (UnityUtilTools.MobilePhoneMatch((ECountrytype) mediator.view.CurrentCountData.id,
                    mediator.view.TelInput.text))
                {
                    SendTelNewsVO vo = new SendTelNewsVO();
                    vo.mobile = mediator.view.TelInput.text;
                    vo.AreaCode = mediator.view.currentAreaCode;
                    // Opens BindTelAuthentication on LayerUI with the number and area code as its
                    // data.
                    UIViewVO viewVo = new UIViewVO(
                        "BindTelAuthentication", "LayerUI", vo);
                    SendNotification("ui_show_view_data", viewVo);
                }
                else
                {
                    SendNotification("GlobalPromptMediator","请输入正确的手机号");
                }
                
                break;
            case MyBindTelMediator.CHANGETEL_DROPDOWN_TIPS:
                // The tip text from the page is the body, and this mediator's name is the Type.
                SendNotification("GlobalPromptMediator", notification.Body, mediator.MediatorName);
                break;
        }
	}
}
