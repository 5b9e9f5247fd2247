/*
 * Collects a new phone number together with its country. Start wires the buttons and fills the
 * dropdown from CountryDataManager. Picking an entry sets CurrentCountData, limits input length to
 * that country's phone length, and dispatches a tip naming the country and its +code.
 * ChangeTelCommand later reads TelInput, CurrentCountData and verificationCode from this page.
 */
using UnityEngine;
using RALNOZA.Core.Manager;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 绑定手机号输入手机页面
/// </summary>
public class ChangeTelPage : UIViewBase {

    // 注册界面标识
    public new const string NAME = "ChangeTel";

    //返回按钮
    public UnityEngine.UI.Button BackBtn;

    //输入框
    public InputField TelInput;

    //下一步按钮
    public Button NextBtn;

    //关闭按钮
    public UnityEngine.UI.Button CloseBtn;

    public Dropdown AreaDropdown;

    /// <summary>
    /// Set by ChangeTelCommand when the view is entered, then sent along with the new number.
    /// </summary>
    public string verificationCode;

    public Country CurrentCountData;

    public void Awake() {
        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        TelInput = transform.Find("Center/Tel/TelInput").GetComponent<InputField>();
        NextBtn = transform.Find("Center/NextBtn").GetComponent<Button>();
        AreaDropdown = transform.Find("Center/Tel/Dropdown").GetComponent<Dropdown>();
        CloseBtn = transform.Find("Top/CloseBtn").GetComponent<Button>();
    }

    public void Start() {
        if (BackBtn != null)
            BackBtn.onClick.AddListener(OnBackBtnClick);
        if (NextBtn != null)
            NextBtn.onClick.AddListener(OnNextBtnClick);
        if (CloseBtn != null)
            CloseBtn.onClick.AddListener(OnCloseBtnClick);
        AreaDropdown.onValueChanged.RemoveAllListeners();
        AreaDropdown.onValueChanged.AddListener(delegate (int value) {
            SetCurrentCountryData(value);
        });
        SetDropDown();
    }

    private void SetDropDown()
    {
        AreaDropdown.ClearOptions();
        foreach (var item in CountryDataManager.Instance.GetAll())
        {
            AreaDropdown.AddOptions(new List<string> { item.Value.GetViewAreaCode() });
        }
        // Dropdown raises onValueChanged only when the value changes, so the direct call ensures
        // the first country is applied even when the value was already 0.
        AreaDropdown.value = 0;
        SetCurrentCountryData(0);
    }
    
    private void SetCurrentCountryData(int index)
    {
        TelInput.text = string.Empty;
        // Counts through GetAll in the same order SetDropDown used to build the options, so index
        // 2 picks the third country. An index past the end leaves CurrentCountData null.
        int ii = 0;
        foreach(var item in CountryDataManager.Instance.GetAll())
        {
            if (ii == index)
            {
                CurrentCountData = item.Value;
                TelInput.characterLimit = item.Value.phoneNumberLength;
                TelInput.text = string.Empty;
                QCMessageManager.instance.Dispatch(ChangeTelMediator.CHANGETEL_DROPDOWN_TIPS, TextDataManager.Instance.GetTextFormat(50, item.Value.GetName() , "+"+ item.Value.areCode), string.Empty);
                return;
            }
            ii++;
        }

        CurrentCountData = null;
    }

    private void OnCloseBtnClick() {
        QCMessageManager.instance.Dispatch(ChangeTelMediator.CHANGETEL_CLOSEBTN_CLICK, null, string.Empty);
    }

    private void OnNextBtnClick() {
        QCMessageManager.instance.Dispatch(ChangeTelMediator.CHANGETEL_NEXTBTN_CLICK, null, string.Empty);
    }

    private void OnBackBtnClick() {
        QCMessageManager.instance.Dispatch(ChangeTelMediator.CHANGETEL_BACKBTN_CLICK, null, string.Empty);
    }

    public override void Init() { }

    public override void SetData(object data) {
    }
}
