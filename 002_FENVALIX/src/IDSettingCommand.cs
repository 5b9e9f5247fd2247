/*
 * Handles the account-binding page's notifications by their Type string. It reads the user's email
 * and mobile from AppProxy and drives IDSettingMediator's view. Mediator and proxy are looked up
 * through the Facade on first use and cached in this instance; if either is missing, Execute does
 * nothing. Most cases send a navigation notification naming the next view. The authentication and
 * page-enter cases branch on which of email and mobile are set.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;

public class IDSettingCommand : SimpleCommand
{
    public const string NAME = "IDSettingCommand";

    private IDSettingMediator _mediator = null;

    private AppProxy _proxy = null;

    public IDSettingMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator("IDSettingMediator") as IDSettingMediator;
            }
            return _mediator;
        }
    }

    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
            {
                _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            }
            return _proxy;
        }
    }
    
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
        // The switch reads Type, not Name, so the event string must arrive as the notification's
        // type.
        switch (notification.Type)
        {
            case "idsetting_backbtn_click":
                SendNotification("ui_back_last_page");
                break;

                //绑定邮箱
            case "idsetting_bindemailbtn_click":
                SendNotification("ui_show_view", "MyBindEmail");
                break;

            //绑定手机号
            case "idsetting_bindtelbtn_click":
                SendNotification("ui_show_view", "MyBindTel");
                break;

            //修改邮箱
            case "idsetting_fixemailbtn_click":
                // This and the next case open the same view and differ only in the third argument.
                UIViewVO vo = new UIViewVO("AccountsAndSecurity", "LayerUI", "Email");
                SendNotification("ui_show_view_data", vo);
                break;

            //修改手机
            case "idsetting_fixtelbtn_click":
                UIViewVO TelVo = new UIViewVO("AccountsAndSecurity", "LayerUI", "Mobile");
                SendNotification("ui_show_view_data", TelVo);
                break;

            //认证信息
            case "idsetting_idandsafebtn_click":
                // Picks the mode by which contacts exist: both give MobileAndEmail, mobile alone
                // gives Mobile, and email alone gives Email. With neither, no view opens and
                // IDandSafeBtn loses its runtime listeners, so later taps do not reach them.
                if (!string.IsNullOrEmpty(proxy.getalluserinfoVO.email) || !string.IsNullOrEmpty(proxy.getalluserinfoVO.mobile))
                {
                    if (!string.IsNullOrEmpty(proxy.getalluserinfoVO.email) && !string.IsNullOrEmpty(proxy.getalluserinfoVO.mobile))
                    {
                        UIViewVO TelAndEmail = new UIViewVO("AccountsAndSecurity", "LayerUI", "MobileAndEmail");
                        SendNotification("ui_show_view_data", TelAndEmail);
                    }
                    else if (!string.IsNullOrEmpty(proxy.getalluserinfoVO.mobile))
                    {
                        UIViewVO TelAndEmail = new UIViewVO("AccountsAndSecurity", "LayerUI", "Mobile");
                        SendNotification("ui_show_view_data", TelAndEmail);
                    }
                    else
                    {
                        UIViewVO TelAndEmail = new UIViewVO("AccountsAndSecurity", "LayerUI", "Email");
                        SendNotification("ui_show_view_data", TelAndEmail);
                    }

                }
                else
                {
                    
                    mediator.view.IDandSafeBtn.onClick.RemoveAllListeners();
                }

                break;
            // The email and mobile rows are refreshed separately, each to its own bound or unbound
            // state. SetUIData gets null for the side not being set.
            case "view_enter_event":
                //邮箱刷新
                if (!string.IsNullOrEmpty(proxy.getalluserinfoVO.email) || !string.IsNullOrEmpty(proxy.getalluserinfoVO.mobile))
                {

                    if (string.IsNullOrEmpty(proxy.getalluserinfoVO.email))
                    {
                        
                        mediator.view.RefrushUI(IsBindTelOrEmail.NoBindEmial);
                    }
                    else
                    {
                        mediator.view.SetUIData(null,proxy.getalluserinfoVO.email);
                        mediator.view.RefrushUI(IsBindTelOrEmail.BindEmail);
                    }
                    //手机
                    if (string.IsNullOrEmpty(proxy.getalluserinfoVO.mobile))
                    {
                        mediator.view.RefrushUI(IsBindTelOrEmail.NoBindTel);
                    }
                    else
                    {
                        mediator.view.SetUIData(proxy.getalluserinfoVO.mobile,null);
                        mediator.view.RefrushUI(IsBindTelOrEmail.BindTel);
                    }
                }
                else
                {
                    mediator.view.RefrushUI(IsBindTelOrEmail.NoBindTel);
                    mediator.view.RefrushUI(IsBindTelOrEmail.NoBindEmial);
                }
                break;
            // Type is built from a succeeded API path. Once the mobile code request succeeds, the
            // old-phone authentication view opens.
            case "net_api_succeeduser/register/v1/mobile/code/get":
                
                SendNotification("ui_show_view", "OldTelAuthentication");


                break;

        }
    }
}
