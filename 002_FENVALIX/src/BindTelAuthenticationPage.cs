/*
 * Drives the SMS verification step of phone binding. Awake finds the buttons, labels and input
 * under fixed child paths, and Start wires the buttons. Each click only dispatches a named event
 * through QCMessageManager for other code to handle. SetData keeps the incoming SendTelNewsVO and
 * writes the masked number into the prompt. StartCountDown arms a 60-second resend lock, and
 * Update refreshes the label once a second until the wall-clock end time passes, then re-enables
 * the resend button.
 */
using System;
using RALNOZA.Core.Manager;
using UnityEngine;
using UnityEngine.UI;

public class BindTelAuthenticationPage : UIViewBase
{
    public new const string NAME = "BindTelAuthentication";

    public UnityEngine.UI.Button BackBtn;

    public UnityEngine.UI.Button CloseBtn;

    public UnityEngine.UI.Button OKBtn;

    public Text TelNumText;

    public Text GetVerificationCode;

    public Button GetVerificationCodeBtn;

    public InputField VerificationInput;

    public SendTelNewsVO newsVO;

    private bool _startCountDown;

    private DateTime _endTime;

    private TimeSpan _timeSpan;

    private double _totalSecond;

    /// <summary>
    /// Seconds gathered since the last label refresh. It starts at 1, so the first countdown
    /// updates on its first frame. It is left at 0 after the final tick, so a later countdown waits
    /// a full second before its first update.
    /// </summary>
    private float _tickTime = 1;

    public void Awake()
    {
        // Transform.Find returns null for a missing path, and calling GetComponent on that null
        // throws, so the prefab must contain every path used here.
        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        CloseBtn = transform.Find("Top/CloseBtn").GetComponent<Button>();
        OKBtn = transform.Find("Center/NextBtn").GetComponent<Button>();
        TelNumText = transform.Find("Center/TelNumText").GetComponent<Text>();
        GetVerificationCode = transform.Find("Center/GetVerificationCode/Text").GetComponent<Text>();
        GetVerificationCodeBtn = transform.Find("Center/GetVerificationCode").GetComponent<Button>();
        VerificationInput = transform.Find("Center/InputField").GetComponent<InputField>();
    }

    public void Start()
    {
        if (BackBtn != null)
            BackBtn.onClick.AddListener(OnBackBtnClick);
        if (CloseBtn != null)
            CloseBtn.onClick.AddListener(OnCloseBtnClick);
        if (OKBtn != null)
            OKBtn.onClick.AddListener(OnNextBtnClick);
        if (GetVerificationCodeBtn != null)
            GetVerificationCodeBtn.onClick.AddListener(OnGetVerificationCodeBtnClick);
    }

    private void OnGetVerificationCodeBtnClick()
    {
        QCMessageManager.instance.Dispatch("bindtelauthentication_getverificationcodebtn_click", null, string.Empty);
    }

    private void OnNextBtnClick()
    {
        QCMessageManager.instance.Dispatch("bindtelauthentiacation_nextbtn_click", null, string.Empty);
    }

    private void OnCloseBtnClick()
    {
        QCMessageManager.instance.Dispatch("bindtelauthentiacation_closebtn_click", null, string.Empty);
    }

    private void OnBackBtnClick()
    {
        QCMessageManager.instance.Dispatch("bindtelauthentiacation_backbtn_click", null, string.Empty);
    }

    /// <summary>
    /// Shows the first three characters, five asterisks, then everything from index 8 on; for
    /// 13812345678 that gives 138*****678. Substring throws for a number shorter than 8 characters.
    /// </summary>
    public void RefrushData(string mobile)
    {
        string text = "请输入" + mobile.Substring(0, 3) + "*****" + mobile.Substring(8) + "收到的短信验证码";
        TelNumText.text = text;
    }

    public void StartCountDown()
    {
        _totalSecond = 1.0;
        _startCountDown = true;
        // The end time is wall-clock, so time spent with the page hidden still counts toward the
        // 60 seconds.
        _endTime = DateTime.Now.AddSeconds(60);
        GetVerificationCodeBtn.enabled = false;
    }

    private void Update()
    {
        if (_startCountDown && base.gameObject.activeSelf)
        {
            _tickTime += Time.deltaTime;
            if (_tickTime >= 1f)
            {
                // Now minus the end time stays negative while waiting. With 42.6 s left,
                // TotalSeconds is -42.6, which rounds to -43, and 43 is passed to SecondFormat for
                // the label.
                _timeSpan = DateTime.Now.Subtract(_endTime);
                _totalSecond = _timeSpan.TotalSeconds;
                if (_totalSecond >= 0.0)
                {
                    _totalSecond = 0.0;
                    _startCountDown = false;
                    GetVerificationCodeBtn.enabled = true;
                    GetVerificationCode.text = "获取验证码";
                }
                else
                {
                    GetVerificationCode.text = UnityUtilTools.SecondFormat((long)Math.Abs(Math.Round(_totalSecond)), true) + "秒后重发";
                }
                _tickTime = 0f;
            }
        }
    }

    public override void Init()
    {
    }

    public override void SetData(object data)
    {
        // Data of any other type throws InvalidCastException here, and null data throws on the
        // next line.
        SendTelNewsVO sendTelNewsVO = (SendTelNewsVO)data;
        DebugConsole.Log("接收到的信号：" + sendTelNewsVO.mobile + "  " + sendTelNewsVO.AreaCode);
        newsVO = sendTelNewsVO;
        RefrushData(sendTelNewsVO.mobile);
    }
}
