/*
 * Drives a phone-number login screen that asks for a verification code. Awake finds the inputs and
 * buttons by child path, and Start wires them up and fills the area-code dropdown. Each button
 * only dispatches a named message through QCMessageManager, so sending codes and logging in happen
 * outside this class. Choosing an area code resets the inputs, limits the number length and
 * dispatches a tip text. After StartCountDown is called, Update rewrites the get-code label once a
 * second until sixty seconds have passed, then enables the button again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;

public class QCVerificationCodeLoginPage:UIViewBase
{
    public const string NAME = "QCVerificationCodeLogin";
    public InputField UserNameInput;
    public InputField VerificationCodeInput;
    public Dropdown AreaDropdown;

    public Button RegistBtn;
    public Button CommonLoginBtn;
    public Button LoginBtn;
    public Button WechatLoginBtn;
    public Button SinaLoginBtn;
    public Button QQLoginBtn;
    public Button GetCodeBtn;
    public Text GetCodeText;
    public Text RemainText;

    /// <summary>
    /// Country picked in the dropdown. It stays as it was when position 3 is chosen, and it becomes
    /// null when the position is past the end of the country data.
    /// </summary>
    public Country CurrentCountData;

    bool _startCountDown;
    DateTime _endTime;
    TimeSpan _timeSpan;
    double _totalSecond;

    /// <summary>
    /// Seconds gathered since the last label refresh. Starting at 1 makes the first countdown
    /// refresh on its very first frame, and each refresh sets it back to 0.
    /// </summary>
    float _tickTime = 1;

    /// <summary>
    /// Child paths must match the prefab. GetComponent is called straight on each Find result, so a
    /// missing child throws here.
    /// </summary>
    public void Awake()
    {
        UserNameInput = transform.Find("Center/UserInputText/UserNameInput").GetComponent<InputField>();
        VerificationCodeInput = transform.Find("Center/PasswordInputText/PassWordInput").GetComponent<InputField>();
        AreaDropdown = transform.Find("Center/UserInputText/Dropdown").GetComponent<Dropdown>();

        RegistBtn = transform.Find("Center/RegistBtn").GetComponent<Button>();
        CommonLoginBtn = transform.Find("Center/CommonLoginBtn").GetComponent<Button>();
        LoginBtn = transform.Find("Center/LoginBtn").GetComponent<Button>();
        GetCodeBtn = transform.Find("Center/PasswordInputText/GetCodeBtn").GetComponent<Button>();
        GetCodeText = transform.Find("Center/PasswordInputText/GetCodeBtn").GetComponent<Text>();
        RemainText = transform.Find("Center/RemainText").GetComponent<Text>();
        WechatLoginBtn = transform.Find("Bottom/WechatLoginBtn").GetComponent<Button>();
        SinaLoginBtn = transform.Find("Bottom/SinaLoginBtn").GetComponent<Button>();
        QQLoginBtn = transform.Find("Bottom/QQLoginBtn").GetComponent<Button>();
    }

    public void Start()
    {
        if (RegistBtn != null)
            RegistBtn.onClick.AddListener(OnRegistBtnClick);
        
        if (CommonLoginBtn != null)
            CommonLoginBtn.onClick.AddListener(OnCommonLoginBtnClick);
        
        if (LoginBtn != null)
            LoginBtn.onClick.AddListener(OnLoginBtnClick);

        if (WechatLoginBtn != null)
            WechatLoginBtn.onClick.AddListener(OnWechatLoginBtnClick);
        
        if (SinaLoginBtn != null)
            SinaLoginBtn.onClick.AddListener(OnSinaLoginBtnClick);
        
        if (QQLoginBtn != null)
            QQLoginBtn.onClick.AddListener(OnQQLoginBtnClick);
        
        if (GetCodeBtn != null)
            GetCodeBtn.onClick.AddListener(OnGetCodeBtnClick);

        // The listener is added before SetDropDown runs. SetDropDown also calls
        // SetCurrentCountryData(0) itself, so the first country is applied even if setting value
        // to 0 raises no change event.
        if (AreaDropdown != null)
        {
            AreaDropdown.onValueChanged.AddListener((value) =>
            {
                SetCurrentCountryData(value);
            });

            SetDropDown();
        }
    }

    /// <summary>
    /// Adds one option per country in GetAll order, stopping at key 4. A dropdown index therefore
    /// equals the entry's position in that order, which SetCurrentCountryData relies on.
    /// </summary>
    void SetDropDown()
    {
        AreaDropdown.ClearOptions();

        foreach (KeyValuePair<int, Country> item in CountryDataManager.Instance.GetAll())
        {
            if (item.Key == 4)
            {
                // This breaks out of the loop, so the value reset and the initial country
                // selection below still run when key 4 is reached.
                break;
            }

            // Each option is built from the country's GetViewAreaCode text and appended at the
            // end.
            List<string> areadropdown = new List<string>();
            areadropdown.Add(item.Value.GetViewAreaCode());
            AreaDropdown.AddOptions(areadropdown);
        }

        AreaDropdown.value = 0;
        SetCurrentCountryData(0);
    }

    /// <summary>
    /// Walks GetAll counting positions until it reaches index, because the dropdown gives a
    /// position, not a dictionary key. For example, index 1 selects the second entry, sets the
    /// input's character limit to that country's phoneNumberLength, clears both inputs and
    /// dispatches a tip built from text 50 with the country name and "+" plus its area code.
    /// </summary>
    void SetCurrentCountryData(int index)
    {
        UserNameInput.text = string.Empty;
        int count = 0;
        foreach (KeyValuePair<int, Country> item in CountryDataManager.Instance.GetAll())
        {
            if (count == index)
            {
                // Position 3 returns after only the name field was cleared, leaving
                // CurrentCountData and the character limit as they were.
                if (index == 3)
                {
                    return;
                }
                else
                {
                    CurrentCountData = item.Value;
                    UserNameInput.characterLimit = item.Value.phoneNumberLength;
                    UserNameInput.text = string.Empty;
                    VerificationCodeInput.text = string.Empty;
                    RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("changetel_dropdown_tips",TextDataManager.Instance.GetTextFormat(50,item.Value.GetName(),"+"+item.Value.areCode.ToString()));
                    return;
                }
            }
            count++;
        }

        // Reached only when index is not below the number of entries.
        CurrentCountData = null;
    }

    /// <summary>
    /// 开始倒计时
    /// </summary>
    public void StartCountDown()
    {
        _totalSecond = 1;
        _startCountDown = true;
        _endTime = DateTime.Now.AddSeconds(60);
        GetCodeBtn.enabled = false;
    }

    /// <summary>
    /// Runs the countdown only while the object is active. On a hidden page the end time still
    /// comes closer, so the label catches up when the page is shown again.
    /// </summary>
    void Update()
    {
        if (_startCountDown && gameObject.activeSelf)
        {
            _tickTime += Time.deltaTime;
            if (_tickTime >= 1)
            {
                // Now minus the end time stays negative while time remains. For example, with 42.4
                // seconds left TotalSeconds is -42.4, Round gives -42 and Abs gives 42, which
                // SecondFormat turns into the coloured label.
                _timeSpan = DateTime.Now.Subtract(_endTime);
                _totalSecond = _timeSpan.TotalSeconds;

                // Zero or more means the sixty seconds are up: stop counting, enable the button
                // and show text 106.
                if (_totalSecond >= 0)
                {
                    _totalSecond = 0;
                    _startCountDown = false;
                    GetCodeBtn.enabled = true;
                    GetCodeText.text = TextDataManager.Instance.GetText(106);
                }
                else
                {
                    GetCodeText.text = "<color=#FF5363>" + UnityUtilTools.SecondFormat((long)Math.Abs(Math.Round(_totalSecond)),true) +
                        "</color>" + "<color=#999999>" + "后重新获取" + "</color>";
                }
                _tickTime = 0;
            }
        }
    }
    
    private void OnGetCodeBtnClick()
    {
        QCMessageManager.instance.Dispatch("qcverificationcodelogin_ongetcodebtn_click", null, string.Empty);
    }

    private void OnQQLoginBtnClick()
    {
        QCMessageManager.instance.Dispatch("qcverificationcodelogin_onqqloginbtn_click", null, string.Empty);
    }

    private void OnSinaLoginBtnClick()
    {
        QCMessageManager.instance.Dispatch("qcverificationcodelogin_onsinalogin_click", null, string.Empty);
    }

    private void OnWechatLoginBtnClick()
    {
        QCMessageManager.instance.Dispatch("qcverificationcodelogin_onwechatbtn_click", null, string.Empty);
    }

    private void OnCommonLoginBtnClick()
    {
        QCMessageManager.instance.Dispatch("qcverificationcodelogin_oncommonloginbtn_click", null, string.Empty);
    }

    private void OnLoginBtnClick()
    {
        QCMessageManager.instance.Dispatch("qcverificationcodelogin_onloginbtn_click", null, string.Empty);
    }

    private void OnRegistBtnClick()
    {
        QCMessageManager.instance.Dispatch("qcverificationcodelogin_onregistbtn_click", null, string.Empty);
    }

    /// <summary>
    /// Clears only the two text fields; the selected country, the dropdown and any running
    /// countdown are kept.
    /// </summary>
    public override void Init()
    {
        UserNameInput.text = string.Empty;
        VerificationCodeInput.text = string.Empty;
    }

    public override void SetData(object data)
    {
    }
}
