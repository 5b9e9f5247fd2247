/*
 * A form for binding an email address. It has an email input, a code input, a get-code button with
 * a countdown label, and bind and back buttons. Each button only dispatches a message.
 * MyBindEmailCommand reads the inputs and later calls StartCountDown when the code request is
 * acknowledged. Update then refreshes the label about once a second against a wall-clock end time.
 * When the time runs out it re-enables the button and restores text entry 106.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;

public class MyBindEmailPage : UIViewBase
{
    public const string NAME = "MyBindEmail";

    #region [UI]

    public Button BackBtn;
    public InputField EmailAddressInput;
    public InputField VerificadeCodeInput;
    public Button GetCodeBtn;
    public Text GetCodeText;

    public Button BindBtn;

    #endregion

    /// <summary>
    /// When true, Update shows the countdown.
    /// </summary>
    private bool _startCountDown = false;//是否开始倒计时
    private DateTime _endTime;
    private TimeSpan _timeSpan;
    /// <summary>
    /// Seconds from the end time to now; negative while counting down.
    /// </summary>
    private double _totalSecond;
    /// <summary>
    /// Frame time collected since the last label refresh; it starts at 1, so the first countdown
    /// refreshes on its first frame.
    /// </summary>
    private float _tickTime = 1;

    public MyBindEmailPage(){}

    #region [Unity_Base]
    //由于UIManager的设计为隐藏关闭,因此Awake、Start亦只会执行一次

    
	public void Awake()
    {
        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        VerificadeCodeInput = transform.Find("Center/VerificadeCode/VerificadeCodeInput").GetComponent<InputField>();
        EmailAddressInput = transform.Find("Center/EmailAddress/EmailAddressInput").GetComponent<InputField>();
        GetCodeBtn = transform.Find("Center/EmailAddress/GetCodeBtn").GetComponent<Button>();
        GetCodeText = transform.Find("Center/EmailAddress/GetCodeBtn").GetComponent<Text>();

        BindBtn = transform.Find("Center/BindBtn").GetComponent<Button>();
    }
	public void Start()
    {
        if (BackBtn != null) BackBtn.onClick.AddListener(OnBackBtnClick);

        if (BindBtn != null) BindBtn.onClick.AddListener(OnBindBtnClick);

        if (GetCodeBtn != null) GetCodeBtn.onClick.AddListener(OnGetCodeBtnClick);
    }


    public void StartCountDown()
    {
        _totalSecond = 1;
        _startCountDown = true;
        // The end is a wall-clock time, so time the page spends hidden still counts toward the 60
        // seconds.
        _endTime = DateTime.Now.AddSeconds(60);
        // Disabling the Button component ignores further clicks until the countdown ends.
        GetCodeBtn.enabled = false ;
    }

    void Update()
    {
        if (_startCountDown && this.gameObject.activeSelf)//显示倒计时 判断自己是否被激活  
        {
            _tickTime = _tickTime + Time.deltaTime;
            // Refreshes at most once per second of collected frame time.
            if (_tickTime >= 1)//每秒跳动
            {
                // Now minus the end time; it stays negative until the end is reached.
                _timeSpan = DateTime.Now.Subtract(_endTime);
                _totalSecond = _timeSpan.TotalSeconds;
                // Zero or positive means 60 seconds have passed, so the countdown stops and the
                // button works again.
                if (_totalSecond >= 0)
                {
                    _totalSecond = 0;
                    _startCountDown = false;
                    GetCodeBtn.enabled = true;
                    GetCodeText.text = TextDataManager.Instance.GetText(106);
                }
                else
                {
                    // Example: 1.2 s after the start, now minus end is -58.8, which rounds to -59;
                    // its absolute value 59 goes to SecondFormat.
                    GetCodeText.text = UnityUtilTools.SecondFormat((long)Math.Abs(Math.Round(_totalSecond)),true)  + "后重新获取";
                }

                // Resets the collected time; any part over one second is dropped.
                _tickTime = 0;
            }
        }
    }
    #endregion

    #region [回调]

    #region [Cilck]
    private void OnGetCodeBtnClick()
    {
        QCMessageManager.instance.Dispatch("mybindemail_getcodebtn_click");
    }
    private void OnBindBtnClick()
    {
        QCMessageManager.instance.Dispatch("mybindemail_bindbtn_cllick");
    }

    private void OnBackBtnClick()
    {
        QCMessageManager.instance.Dispatch("mybindemail_backbtn_click");
    }

    #endregion

    #endregion

    /// <summary>
    /// 初始页面
    /// </summary>
    public override void Init()
    {
        // Run on every page entry through the mediator, so a returning user starts with empty
        // fields.
        EmailAddressInput.text = string.Empty;
        VerificadeCodeInput.text = string.Empty;
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="data"></param>
    public override void SetData(object data)
    {
    }
}
