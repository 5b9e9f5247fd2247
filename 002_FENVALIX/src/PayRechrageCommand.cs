/*
 * Carries out every action of the recharge page. It is driven by notifications whose Type holds
 * the original event name, which PayRechrageMediator forwards under this command's name. Inside
 * Execute it reads and writes the page through the mediator's view and sends requests through
 * AppProxy. Selecting a tier stores a template id on the view, and the later recharge click reads
 * that id. Account and money-model responses fill in the view's text fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;

public class PayRechrageCommand:PureMVC.Patterns.SimpleCommand
{

    public new const string NAME = "PayRechrageCommand";
    /// <summary>
    /// Set to true once an active toggle is found during a recharge click; if it stays false, a
    /// prompt is shown asking the user to choose an amount.
    /// </summary>
    private bool flag = false;
    PayRechrageMediator _mediator;
    /// <summary>
    /// Looked up from the Facade on first use and cached, so later reads skip the registry lookup;
    /// it stays null while the mediator is not registered.
    /// </summary>
    public PayRechrageMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(PayRechrageMediator.NAME) as PayRechrageMediator;
            }
            return _mediator;
        }
    }

    AppProxy _proxy;
    /// <summary>
    /// Lazily fetched and cached the same way; every network request in Execute goes through this
    /// shared AppProxy.
    /// </summary>
    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
            {
                _proxy = Facade.RetrieveProxy(AppProxy.NAME) as AppProxy;
            }
            return _proxy;
        }
    }
    public override void Execute(INotification notification)
    {
        // If either the mediator or AppProxy is not registered, the notification is dropped
        // silently, so nothing below needs to check them again.
        if (mediator == null)
        {
            return;
        }
        if (proxy == null)
        {
            return;
        }
        // Switches on Type, not Name, because the mediator re-sends every event under this
        // command's name and puts the original event name in Type.
        switch (notification.Type)
        {
            case PayRechrageMediator.PAYRECHRAGE_ONBACKBTN_CLICK:
                SendNotification(UIMediator.UI_BACK_LAST_PAGE);
                break;
            case PayRechrageMediator.PAYRECHRAGE_TOGGLESELECT_CLICK:
                // Re-scans the whole tier group on each toggle change, because the view's listener
                // fires for both on and off transitions.
                OnToggleClick(mediator.view.tg);
                break;
            case PayRechrageMediator.PAYRECHRAGE_RECHARGEBTN_CLICK:
                // ActiveToggles yields only the group's toggles that are on, so the loop body runs
                // at most once per selected tier.
                IEnumerable<Toggle> active = mediator.view.tg.GetComponent<ToggleGroup>().ActiveToggles();
                foreach (var item in active)
                {
                    if (item.isOn)
                    {
                        flag = true;
                        // The payment method is chosen by ZhiFuBaoPayBtn first; WechatPayBtn is
                        // checked only when it is off. If neither is on, flag is still set but no
                        // request is sent.
                        if (mediator.view.ZhiFuBaoPayBtn.isOn)
                        {
                            SendRechargeVO send = new SendRechargeVO();
                            send.templateId  = mediator.view.templateId;
                            // isTemplate "1" marks the amount as coming from templateId; tradeType
                            // "1" goes with this branch and "2" with the WechatPayBtn branch.
                            send.isTemplate = "1";
                            send.tradeType = "1";
                            DebugConsole.Log("ID" + send.templateId);
                            DebugConsole.Log("ID" + send.isTemplate);
                            DebugConsole.Log("ID" + send.tradeType);
                            proxy.Send_RechargeZFB(send);
                            DebugConsole.Log("发送");
                        }
                        else if (mediator.view.WechatPayBtn.isOn)
                        {
                            SendRechargeVO send = new SendRechargeVO();
                            send.templateId = mediator.view.templateId;
                            send.isTemplate = "1";
                            send.tradeType = "2";
                            DebugConsole.Log("ID" + send.templateId);
                            DebugConsole.Log("ID" + send.isTemplate);
                            DebugConsole.Log("ID" + send.tradeType);
                            proxy.Send_RechargeWX(send);
                            DebugConsole.Log("发送");
                        }
                    }
                }
                // Runs only when no toggle in tg was active; the prompt carries this command's
                // NAME as its type.
                if (!flag)
                {
                    SendNotification(GlobalPromptMediator.NAME, "请选择充值金额", NAME);
                }
                break;
            case "QueryBack":
                // The body is cast with as, so a body of another type reaches ChangeAccount as
                // null.
                mediator.view.ChangeAccount(notification.Body as BackQueryAccountVO);
                break;
            case "MoneyModel":
                ChangeMoneyModle(notification.Body as BackMoneyModelVO);
                break;
            case "RechargeZFB":
                //支付宝充值发起请求
                BackRechargeVO BackZFB = notification.Body as BackRechargeVO;
                // Only the alipayStr field of the response is passed to SDKManager.Pay, while the
                // WX branch below passes the whole BackRechargeVO to PayWX.
                TMonoSingleton<SDKManager>.Instance.Pay(BackZFB.alipayStr);
                DebugConsole.Log("支付宝" + BackZFB.alipayStr);
                break;
            case "RechargeWX":
                BackRechargeVO BackWX = notification.Body as BackRechargeVO;
                TMonoSingleton<SDKManager>.Instance.PayWX(BackWX);
                break;
            case "Refresh":
                proxy.Send_QueryAccount();
                break;
            // Entering the page triggers two requests: one for the account balance, used for
            // PaymentAmount, and one for the money-model templates used by ChangeMoneyModle.
            case "view_enter_event":
                proxy.Send_QueryAccount();
                proxy.Send_MoneyModel();
                break;
            case "net_api_succeedasset/account/v1/balance/get":
                // This balance response has already been filtered by the mediator to requests
                // tagged with PayRechrageMediator.NAME; it uses the GetMyAssetsVO overload of
                // ChangeAccount.
                mediator.view.ChangeAccount(notification.Body as GetMyAssetsVO);
                break;
        }
    }

    /// <summary>
    /// Maps the selected toggle's GameObject name to a template id, for example a toggle named
    /// "128" sets templateId to "4". Names outside the six cases leave templateId unchanged and no
    /// colors change.
    /// </summary>
    private void OnToggleClick(ToggleGroup toggles)
    {
        Toggle[] toggleArr = toggles.GetComponentsInChildren<Toggle>();
        foreach (var item in toggleArr)
        {
            if (item.isOn)
            {
                switch (item.name)
                {
                    case "12":
                        Text[] text12 = item.GetComponentsInChildren<Text>();
                        ChangeColor(text12);
                        //模板ID
                        mediator.view.templateId = "1";
                        DebugConsole.Log("1");
                        break;
                    case "30":
                        Text[] text30 = item.GetComponentsInChildren<Text>();
                        ChangeColor(text30);
                        mediator.view.templateId = "2";
                        DebugConsole.Log("2");
                        break;
                    case "64":
                        Text[] text64 = item.GetComponentsInChildren<Text>();
                        ChangeColor(text64);
                        mediator.view.templateId = "3";
                        DebugConsole.Log("3");
                        break;
                    case "128":
                        Text[] text128 = item.GetComponentsInChildren<Text>();
                        ChangeColor(text128);
                        mediator.view.templateId = "4";
                        DebugConsole.Log("4");
                        break;
                    case "300":
                        Text[] text300 = item.GetComponentsInChildren<Text>();
                        ChangeColor(text300);
                        mediator.view.templateId = "5";
                        DebugConsole.Log("5");
                        break;
                    case "640":
                        Text[] text640 = item.GetComponentsInChildren<Text>();
                        ChangeColor(text640);
                        mediator.view.templateId = "6";
                        DebugConsole.Log("6");
                        break;
                    default:
                        break;
                }
            }
        }
    }


    /// <summary>
    /// Greys out every Text under the tier group, then turns only the given texts white, so exactly
    /// the selected tier stands out.
    /// </summary>
    public void ChangeColor(Text[] tex)
    {
        Text[] AllText = mediator.view.tg.GetComponentsInChildren<Text>();
        for (int i = 0; i < AllText.Length; i++)
        {
            // The Color components are given in 0 to 255 and divided by 255, so 153 becomes 0.6,
            // giving opaque grey (0.6, 0.6, 0.6, 1).
            AllText[i].color = new Color(153, 153, 153, 255) / 255;
        }
        for (int i = 0; i < tex.Length; i++)
        {
            tex[i].text = tex[i].text;
            tex[i].color = Color.white;
        }
    }

    /// <summary>
    /// Fills tier slot i from list entry i, in the order the page added the slots in Awake; a list
    /// longer than six entries would index past Money and EvmeDor.
    /// </summary>
    public void ChangeMoneyModle(BackMoneyModelVO vo)
    {
        List<MoneyModelData> list = vo.list;
        for (int i = 0; i < list.Count; i++)
        {
            DebugConsole.Log("模板ID---------->>>>" + list[i].id);
            mediator.view.Money[i].text = list[i].amount.ToString() + "元";
            // The second label is expandValue times amount; for example, amount 30 with
            // expandValue 10 shows 300 followed by the 琦创币 suffix.
            mediator.view.EvmeDor[i].text = (list[i].expandValue * list[i].amount).ToString() + "琦创币";
        }
    }
}
