/*
 * Builds the email password-reset form and runs a 60-second resend countdown on its get-code
 * button. Awake looks up the child widgets by path, and Start wires the three buttons to dispatch
 * the click names that EmailFixPasswordMediator listens for. The mediator calls Init on view enter
 * to clear the inputs. StartCountDown disables the get-code button and sets a wall-clock end time;
 * Update then redraws the remaining seconds about once a second until that time passes, and
 * re-enables the button.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using RALNOZA.Core.Manager;


public class EmailFixPasswordPage : UIViewBase
{
    public new const string NAME = "EmailFixPassword";
    // 返回按钮
    public Button BackBtn;
    public InputField EmailInput;
    public InputField VerificationCodeInput;
    public Button GetCodeBtn;
    public Text GetCodeText;
    public Text RemainText;
    public InputField SettingPasswordInput;
    public InputField ConfirmPasswordInput;
    public Button ConfirmTheChangeBtn;

    /// <summary>
    /// Countdown state: _startCountDown gates Update, _endTime is the absolute finish time, and
    /// _tickTime adds up frame time between redraws.
    /// </summary>
    private bool _startCountDown;
    private DateTime _endTime;
    private TimeSpan _timeSpan;
    private double _totalSecond;
    /// <summary>
    /// Starting at 1.0 makes the first Update after StartCountDown redraw at once. After a
    /// countdown ends this is left at 0, so a later countdown waits about a second before its first
    /// redraw.
    /// </summary>
    private float _tickTime = 1.0f;


    public void Awake()
    {
        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        EmailInput = transform.Find("Center/Email/TelInput").GetComponent<InputField>();
        VerificationCodeInput = transform.Find("Center/VerificationCode/VerificationCodeInput").GetComponent<InputField>();
        GetCodeBtn = transform.Find("Center/VerificationCode/GetCodeBtn").GetComponent<Button>();
        SettingPasswordInput = transform.Find("Center/SettingPassword/SettingPasswordInput").GetComponent<InputField>();
        ConfirmPasswordInput = transform.Find("Center/ConfirmPassword/ConfirmPasswordInput").GetComponent<InputField>();
        ConfirmTheChangeBtn = transform.Find("Center/ConfirmTheChangeBtn").GetComponent<Button>();
        GetCodeText =transform.Find("Center/VerificationCode/GetCodeBtn").GetComponent<Text>();
        RemainText = transform.Find("Center/RemainText").GetComponent<Text>();
    }
    // Use this for initialization

    public void Start()
    {
        if (BackBtn != null)
        {
            BackBtn.onClick.AddListener(OnBackBtnClick);
        }

        if (GetCodeBtn != null)
        {
            GetCodeBtn.onClick.AddListener(OnGetCodeBtnClick);
        }

        if (ConfirmTheChangeBtn != null)
        {
            ConfirmTheChangeBtn.onClick.AddListener(OnConfirmTheChangeBtnClick);
        }
    }

    private void OnBackBtnClick()
    {
        QCMessageManager.instance.Dispatch(EmailFixPasswordMediator.EmailFIXPASSWORD_ONBACNBTN_CLICK, null);
    }
    private void OnGetCodeBtnClick()
    {
        QCMessageManager.instance.Dispatch(EmailFixPasswordMediator.EmailFIXPASSWORD_ONGETCODEBTN_CLICK, null);
    }
    private void OnConfirmTheChangeBtnClick()
    {
        QCMessageManager.instance.Dispatch(EmailFixPasswordMediator.EmailFIXPASSWORD_ONCONFIRMPASSWORDBTN_CLICK, null);
    }


    /// <summary>
    /// 开始进行倒计时
    /// </summary>
    public void StartCountDown()
    {
        _totalSecond = 1;
        _startCountDown = true;
        // The end is fixed on the wall clock, so time that passes while the object is inactive
        // still counts down.
        _endTime = DateTime.Now.AddSeconds(60);
        // Disabling the Button component stops clicks until Update turns it back on at zero.
        GetCodeBtn.enabled = false;

    }
    /// <summary>
    /// 刷新倒计时UI
    /// </summary>
    void Update()
    {
  
        if (_startCountDown)
        {
            if (!this.gameObject.activeSelf)
                return;
            _tickTime += Time.deltaTime;
            if (_tickTime >= 1.0f)
            {
                // Now minus end time is negative while time remains: with 42.6 s left,
                // TotalSeconds is -42.6, which is rounded to -43 and made 43 for the label below.
                _timeSpan = DateTime.Now.Subtract(_endTime);
                _totalSecond = _timeSpan.TotalSeconds;

                // Zero or positive means the end time has passed; the label falls back to text id
                // 106 and the button works again.
                if (_totalSecond >= 0)
                {
                    _totalSecond = 0;
                    _startCountDown = false;
                    GetCodeBtn.enabled = true;
                    GetCodeText.text = TextDataManager.Instance.GetText(106);
                }
                else
                {

                    string yellowFormatText = string.Format("<color=#999999>后重新获取</color>");
                    GetCodeText.text = string.Format("<color=#FF5363>{0}</color>", UnityUtilTools.SecondFormat((long)System.Math.Abs(Math.Round(_totalSecond)), true)) + yellowFormatText;
                }
                // Reset on every redraw, so the next one waits for another full second of frame
                // time.
                _tickTime = 0;

            }

        }
    }


    public override void Init()
    {
        // Only the input fields and RemainText are cleared; a running countdown keeps going.
        SettingPasswordInput.text = String.Empty;
        EmailInput.text = String.Empty;
        ConfirmPasswordInput.text = String.Empty;
        VerificationCodeInput.text = String.Empty;
        RemainText.text = String.Empty;
    }

    public override void SetData(object data)
    {

    }


}
