/*
 * Recharge screen. It finds its widgets by hierarchy path in Awake and turns clicks into
 * QCMessageManager dispatches of the mediator's constants. It exposes its fields so that
 * PayRechrageCommand can write labels, colors and the chosen templateId. The six tier toggles are
 * children of the "Bottom/RechargeTemplate" ToggleGroup, and their GameObject names ("12" through
 * "640") are the keys the command's OnToggleClick switches on. The Money and EvmeDor lists hold
 * the per-tier labels in a fixed order, which is also the order of the money-model list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;
using PureMVC.Interfaces;
using DG.Tweening;
using System;
using RALNOZA;

public class PayRechragePage : UIViewBase
{
    public new const string NAME = "PayRechrage";
    public Button BackBtn;
    public Button RechargeBtn;
    /// <summary>
    /// The ToggleGroup that holds the six tier toggles; the command reads its active toggles on a
    /// recharge click and recolors every Text beneath it.
    /// </summary>
    public ToggleGroup tg;

    /// <summary>
    /// The command checks ZhiFuBaoPayBtn before this toggle, and the isOn state of the two decides
    /// which recharge request is sent.
    /// </summary>
    public Toggle WechatPayBtn;
    public Toggle ZhiFuBaoPayBtn;

    public Toggle Tog12;
    public Toggle Tog30;
    public Toggle Tog64;
    public Toggle Tog128;
    public Toggle Tog300;
    public Toggle Tog640;

    /// <summary>
    /// Slot i shows the amount of money-model entry i; entries are added in Awake in tier order 12,
    /// 30, 64, 128, 300, 640.
    /// </summary>
    public List<Text> Money;
    public Text Money1;
    public Text Money2;
    public Text Money3;
    public Text Money4;
    public Text Money5;
    public Text Money6;

    /// <summary>
    /// Parallel to Money: slot i shows expandValue times amount for the same entry i.
    /// </summary>
    public List<Text> EvmeDor;
    public Text EvmeDor1;
    public Text EvmeDor2;
    public Text EvmeDor3;
    public Text EvmeDor4;
    public Text EvmeDor5;
    public Text EvmeDor6;

    public Text PaymentAmount;

    /// <summary>
    /// Written by the command when a tier toggle turns on and read when the recharge button is
    /// clicked; it stays null until a tier has been selected.
    /// </summary>
    public String templateId;

    public void Awake()
    {
        // Every Find path below must match the prefab, or the chained GetComponent throws on a
        // null transform.
        PaymentAmount = transform.Find("Top/PaymentAmount").GetComponent<Text>();

        tg = transform.Find("Bottom/RechargeTemplate").GetComponent<ToggleGroup>();

        WechatPayBtn = transform.Find("Bottom/RechargeMode/WX/Toggle").GetComponent<Toggle>();
        ZhiFuBaoPayBtn = transform.Find("Bottom/RechargeMode/ZFB/Toggle").GetComponent<Toggle>();
        Money1 = transform.Find("Bottom/RechargeTemplate/12/RMB").GetComponent<Text>();
        EvmeDor1 = transform.Find("Bottom/RechargeTemplate/12/QCB").GetComponent<Text>();
        Money2 = transform.Find("Bottom/RechargeTemplate/30/RMB").GetComponent<Text>();
        EvmeDor2 = transform.Find("Bottom/RechargeTemplate/30/QCB").GetComponent<Text>();
        Money3 = transform.Find("Bottom/RechargeTemplate/64/RMB").GetComponent<Text>();
        EvmeDor3 = transform.Find("Bottom/RechargeTemplate/64/QCB").GetComponent<Text>();
        Money4 = transform.Find("Bottom/RechargeTemplate/128/RMB").GetComponent<Text>();
        EvmeDor4 = transform.Find("Bottom/RechargeTemplate/128/QCB").GetComponent<Text>();
        Money5 = transform.Find("Bottom/RechargeTemplate/300/RMB").GetComponent<Text>();
        EvmeDor5 = transform.Find("Bottom/RechargeTemplate/300/QCB").GetComponent<Text>();
        Money6 = transform.Find("Bottom/RechargeTemplate/640/RMB").GetComponent<Text>();
        EvmeDor6 = transform.Find("Bottom/RechargeTemplate/640/QCB").GetComponent<Text>();

        Tog12 = transform.Find("Bottom/RechargeTemplate/12").GetComponent<Toggle>();
        // onValueChanged fires for both select and deselect, so one tier switch can dispatch
        // twice; the command re-reads the whole group each time, so the result is the same.
        Tog12.onValueChanged.AddListener(OnBeSelect);
        Tog30 = transform.Find("Bottom/RechargeTemplate/30").GetComponent<Toggle>();
        Tog30.onValueChanged.AddListener(OnBeSelect);
        Tog64 = transform.Find("Bottom/RechargeTemplate/64").GetComponent<Toggle>();
        Tog64.onValueChanged.AddListener(OnBeSelect);
        Tog128 = transform.Find("Bottom/RechargeTemplate/128").GetComponent<Toggle>();
        Tog128.onValueChanged.AddListener(OnBeSelect);
        Tog300 = transform.Find("Bottom/RechargeTemplate/300").GetComponent<Toggle>();
        Tog300.onValueChanged.AddListener(OnBeSelect);
        Tog640 = transform.Find("Bottom/RechargeTemplate/640").GetComponent<Toggle>();
        Tog640.onValueChanged.AddListener(OnBeSelect);

        BackBtn = transform.Find("Top/Back").GetComponent<Button>();
        //退出按钮
        BackBtn.onClick.AddListener(OnBackBtnClick);

        RechargeBtn = transform.Find("Bottom/ConfirmBtn").GetComponent<Button>();
        //充值按钮
        RechargeBtn.onClick.AddListener(OnRechargeBtnClick);

        // Money and EvmeDor must be non-null before Awake, since they are added to rather than
        // created. Order here fixes which tier gets list entry i in ChangeMoneyModle.
        Money.Add(Money1);
        Money.Add(Money2);
        Money.Add(Money3);
        Money.Add(Money4);
        Money.Add(Money5);
        Money.Add(Money6);

        EvmeDor.Add(EvmeDor1);
        EvmeDor.Add(EvmeDor2);
        EvmeDor.Add(EvmeDor3);
        EvmeDor.Add(EvmeDor4);
        EvmeDor.Add(EvmeDor5);
        EvmeDor.Add(EvmeDor6);
    }

    /// <summary>
    /// The bool argument is ignored; the command works out the selection from the toggles' isOn
    /// states itself.
    /// </summary>
    public void OnBeSelect(bool arg0)
    {
        QCMessageManager.instance.Dispatch(PayRechrageMediator.PAYRECHRAGE_TOGGLESELECT_CLICK);
    }

    private void OnRechargeBtnClick()
    {
        QCMessageManager.instance.Dispatch(PayRechrageMediator.PAYRECHRAGE_RECHARGEBTN_CLICK);

    }
    private void OnBackBtnClick()
    {
        QCMessageManager.instance.Dispatch(PayRechrageMediator.PAYRECHRAGE_ONBACKBTN_CLICK);
    }

    public void Start()
    {

    }

    /// <summary>
    /// Both overloads write only the amount to PaymentAmount. This one handles the account-query
    /// response and the other handles the balance-get response.
    /// </summary>
    public void ChangeAccount(BackQueryAccountVO vo)
    {
          PaymentAmount.text = vo.amount.ToString();
    }

    public void ChangeAccount(GetMyAssetsVO vo)
    {
        PaymentAmount.text = vo.amount.ToString();
    }

	public override void Init()
	{
    
	}

	public override void SetData( object data )
	{

	}

}
