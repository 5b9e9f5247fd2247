/*
 * Registration page for email accounts: it finds its buttons, input fields and texts by child path
 * and hands every click to QCMessageManager as a named message. It does no validation or
 * registration itself; other code listens for those messages. After StartCountDown is called,
 * Update shows a 60-second wait on the code button and turns the button back on when the wait
 * ends. RefreshUI clears the typed fields and the remaining-text line.
 */
using System;
using RALNOZA.Core.Manager;
using UnityEngine;
using UnityEngine.UI;

public class QCEmailRegistPage : UIViewBase
{
    public const string NAME = "QCEmailRegist";

    public Button BackBtn;
    public InputField EmailInput;
    public InputField VerificationCodeInput;
    public Button GetCodeBtn;
    public InputField SettingPasswordInput;
    public InputField ConfirmPasswordInput;
    public Toggle UserAgreementToggle;
    public Button UserAgreementBtn;
    public Button TelRegistBtn;
    public Button RegistBtn;
    public Button WeChatLoginBtn;
    public Button SinaLoginBtn;
    public Button QQLoginBtn;
    public Text GetCodeText;
    public Text RemainText;

    /// <summary>
    /// Set by StartCountDown and cleared by Update once the end time has passed.
    /// </summary>
    private bool _startCountDown;
    private DateTime _endTime;
    private TimeSpan _timeSpan;
    private double _totalSecond;
    /// <summary>
    /// Starts at 1 so the first Update after StartCountDown refreshes the label at once. After
    /// that, the label refreshes about once per second.
    /// </summary>
    private float _tickTime = 1.0f;


    public void Awake()
    {
        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        EmailInput = transform.Find("Center/Email/EmailInput").GetComponent<InputField>();
        VerificationCodeInput = transform.Find("Center/VerificationCode/VerificationCodeInput").GetComponent<InputField>();
        GetCodeBtn = transform.Find("Center/VerificationCode/GetCodeBtn").GetComponent<Button>();
        SettingPasswordInput = transform.Find("Center/SettingPassword/SettingPasswordInput").GetComponent<InputField>();
        ConfirmPasswordInput = transform.Find("Center/ConfirmPassword/ConfirmPasswordInput").GetComponent<InputField>();
        UserAgreementToggle = transform.Find("Center/Other/UserAgreementToggle").GetComponent<Toggle>();
        UserAgreementBtn = transform.Find("Center/Other/UserAgreementBtn").GetComponent<Button>();
        TelRegistBtn = transform.Find("Center/Other/TelRegistBtn").GetComponent<Button>();
        WeChatLoginBtn = transform.Find("Bottom/WeChatLoginBtn").GetComponent<Button>();
        SinaLoginBtn = transform.Find("Bottom/SinaLoginBtn").GetComponent<Button>();
        QQLoginBtn = transform.Find("Bottom/QQLoginBtn").GetComponent<Button>();
        RegistBtn = transform.Find("Center/Other/RegistBtn").GetComponent<Button>();
        // The label is read from the GetCodeBtn object itself, so a Text component must sit on
        // that same node.
        GetCodeText = transform.Find("Center/VerificationCode/GetCodeBtn").GetComponent<Text>();
        RemainText = transform.Find("Center/Other/RemainText").GetComponent<Text>();
    }


    public void RefreshUI()
    {
        // Clears only the input fields and RemainText. It leaves the countdown and the code button
        // label as they are.
        EmailInput.text = string.Empty;
        VerificationCodeInput.text = string.Empty;
        SettingPasswordInput.text = string.Empty;
        ConfirmPasswordInput.text = string.Empty;
        RemainText.text = string.Empty;
    }


    public void Start()
    {
        BackBtn.onClick.AddListener(OnBackBtnClick);
        GetCodeBtn.onClick.AddListener(OnGetCodeBtnClick);
        TelRegistBtn.onClick.AddListener(OnTelRegistBtnClick);
        WeChatLoginBtn.onClick.AddListener(OnWechatLoginBtnClick);
        SinaLoginBtn.onClick.AddListener(OnSinaLoginBtnClick);
        QQLoginBtn.onClick.AddListener(OnQQLoginBtnClick);
        RegistBtn.onClick.AddListener(OnRegistBtnClick);
        UserAgreementBtn.onClick.AddListener(OnUserAgreementBtnClick);
    }


    private void OnUserAgreementBtnClick()
    {
        // Each handler only sends a message name. Listeners must match these strings exactly,
        // including their spelling.
        QCMessageManager.instance.Dispatch("qcemailregust_useragreementbtn_click");
    }


    private void OnRegistBtnClick()
    {
        QCMessageManager.instance.Dispatch("qcemailregist_onregistbtn_click");
    }


    private void OnQQLoginBtnClick()
    {
        QCMessageManager.instance.Dispatch("qcemailregist_onqqloginbtn_click");
    }


    private void OnSinaLoginBtnClick()
    {
        QCMessageManager.instance.Dispatch("qcemailregist_onsinaloginbtn_click");
    }


    private void OnWechatLoginBtnClick()
    {
        QCMessageManager.instance.Dispatch("qcemailregist_onwechatloginbtn_click");
    }


    private void OnTelRegistBtnClick()
    {
        QCMessageManager.instance.Dispatch("qcemailregist_ontelregistbtn_click");
    }


    private void OnGetCodeBtnClick()
    {
        QCMessageManager.instance.Dispatch("qcemailregist_ongetcodebtn_click");    
    }


    private void OnBackBtnClick()
    {
        QCMessageManager.instance.Dispatch("qcemailregist_onbackbtn_click");
    }


    public void StartCountDown()
    {
        _totalSecond = 1.0;
        _startCountDown = true;
        // The end time comes from the wall clock. Time passing while the page is inactive still
        // counts against the 60 seconds.
        _endTime = DateTime.Now.AddSeconds(60.0);
        // Turning off the Button component blocks clicks, while the button stays visible for the
        // countdown text.
        GetCodeBtn.enabled = false;
    }


    private void Update()
    {
        if (!_startCountDown || !gameObject.activeSelf) return;

        _tickTime += Time.deltaTime;
        if (_tickTime < 1.0f) return;
        // Now minus end time stays negative while waiting. For example, 42.4 s left gives -42.4,
        // which rounds to -42, and the absolute value 42 is passed to SecondFormat.
        _timeSpan = DateTime.Now.Subtract(_endTime);
        _totalSecond = _timeSpan.TotalSeconds;

        // Once the end time is reached, the button is turned back on and its label is reset from
        // text entry 106.
        if (_totalSecond >= 0)
        {
            _totalSecond = 0;
            _startCountDown = false;
            GetCodeBtn.enabled = true;
            GetCodeText.text = TextDataManager.Instance.GetText(106);
        }
        else
        {
            GetCodeText.text = "<color=#FF5363>" + UnityUtilTools.SecondFormat(
                (long) Math.Abs(Math.Round(_totalSecond)), true) + "</color><color=#999999>后重新获取</color>";
        }
        // The counter is reset only after a refresh, so the next refresh waits a further second of
        // frame time.
        _tickTime = 0.0f;
    }


    /// <summary>
    /// Both overrides are empty; the page gets its data through Awake, Start and the public
    /// methods.
    /// </summary>
    public override void Init()
    {
    }


    public override void SetData(object data)
    {
    }
}
