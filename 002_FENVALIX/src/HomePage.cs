/*
 * Home screen that finds its input fields and buttons by child name in Awake. Each button click
 * becomes a message-manager dispatch with no payload, and the dispatched names equal
 * HomeMediator's constants.
 */
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 首页
/// </summary>
public class HomePage : UIViewBase
{
    #region 常变量

    /// <summary>
    /// UI界面的类名常量
    /// </summary>
    public new const string NAME = "Home";

    public InputField AccountTxt;
    public InputField PasswordTxt;
    public Button JumpBtn;
    public Button BackBtn;
    public Button SendBtn;
    public Button PopupBtn;

    #endregion

    #region 生命周期

    public void Awake()
    {
        // Children must be named exactly AccountTxt, PasswordTxt, JumpBtn, BackBtn, SendBtn and
        // PopupBtn. A missing child makes Find return null, and the GetComponent call on it then
        // throws.
        AccountTxt = (InputField)transform.Find("AccountTxt").GetComponent<InputField>();
        PasswordTxt = (InputField)transform.Find("PasswordTxt").GetComponent<InputField>();
        JumpBtn = (Button)transform.Find("JumpBtn").GetComponent<Button>();
        // Listeners are added only in Awake, so each button gets one listener per page object.
        JumpBtn.onClick.AddListener(OnJumpBtnClick);
        BackBtn = (Button)transform.Find("BackBtn").GetComponent<Button>();
        BackBtn.onClick.AddListener(OnBackBtnClick);
        SendBtn = (Button)transform.Find("SendBtn").GetComponent<Button>();
        SendBtn.onClick.AddListener(OnSendBtnClick);
        PopupBtn = (Button)transform.Find("PopupBtn").GetComponent<Button>();
        PopupBtn.onClick.AddListener(OnPopupBtnClick);
    }

    public override void Init()
    {
    }

    public override void SetData(object data)
    {
    }

    #endregion

    #region 按钮

    public void OnJumpBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("home_onjumpbtn_click", null);
    }

    public void OnBackBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("home_onbackbtn_click", null);
    }

    public void OnSendBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("home_onsendbtn_click", null);
    }

    public void OnPopupBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("home_onpopupbtn_click", null);
    }

    #endregion
}
