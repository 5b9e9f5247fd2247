/*
 * View for entering the SMS code sent to a new mobile number. Button clicks are dispatched through
 * QCMessageManager under the names NewTelAuthenticationMediator listens for, and this class does
 * nothing more with them. StartCountDown, called after a code request succeeds, disables the code
 * button. Update then rewrites the button's label about once a second until 60 seconds have
 * passed, and re-enables the button at that point. SetData shows the number partly masked, and vo1
 * holds the change data the command stores on view enter.
 */
using DG.Tweening;
using RALNOZA.Core.Manager;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 绑定新手机号界面的界面视图类
/// </summary>
public class NewTelAuthenticationPage : UIViewBase
{
    /// <summary>
    /// 界面名
    /// </summary>
    public new const string NAME = "NewTelAuthentication";
    /// <summary>
    /// 返回按钮
    /// </summary>
    public Button BackBtn;
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public Button CloseBtn;
    /// <summary>
    /// 下一步按钮
    /// </summary>
    public Button NextBtn;
    /// <summary>
    /// 手机号显示Tex
    /// </summary>
    public Text TelNumText;
    /// <summary>
    /// 获取验证码Text
    /// </summary>
    public Text GetVerificationCode;
    /// <summary>
    /// 输入框
    /// </summary>
    public InputField InputField;
    /// <summary>
    /// 获取验证码按钮
    /// </summary>
    public Button GetVerificationCodeBtn;

    /// <summary>
    /// 修改手机号属性实体类
    /// </summary>
    public FixBindMobileVO vo1;

    //获取验证码流程-------
    private bool _startCountDown;         //开始倒计时
    /// <summary>
    /// The countdown target is in wall-clock time, so time spent while the page is hidden still
    /// counts toward the 60 seconds.
    /// </summary>
    private DateTime _endTime;            //结束时间
    private TimeSpan _timeSpan;           //时间差
    private double _totalSecond;      //总共的时间秒
    /// <summary>
    /// Starts at 1 so the first frame after the first StartCountDown refreshes the label at once.
    /// Each refresh resets it to 0, so a later countdown shows its first value only after about a
    /// second.
    /// </summary>
    private float _tickTime = 1f;         //每间隔1秒;
    //---------------------

    public void Awake()
    {
        //返回按钮
        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        //退出按钮
        CloseBtn = transform.Find("Top/CloseBtn").GetComponent<Button>();
        //下一步按钮
        NextBtn = transform.Find("Center/NextBtn").GetComponent<Button>();
        //手机号显示Text
        TelNumText = transform.Find("Center/TelNumText").GetComponent<Text>();
        //获取验证码Text
        GetVerificationCode = transform.Find("Center/GetVerificationCode/Text").GetComponent<Text>();
        //输入框
        InputField = transform.Find("Center/InputField").GetComponent<InputField>();
        //获取验证码按钮
        GetVerificationCodeBtn = transform.Find("Center/GetVerificationCode").GetComponent<Button>();
    }

    /// <summary>
    /// Listeners are added only for buttons Awake found; Start runs once per component, so they are
    /// not added twice.
    /// </summary>
    public void Start()
    {
        if (BackBtn != null)
            BackBtn.onClick.AddListener(OnBackBtnClick);

        if (CloseBtn != null)
            CloseBtn.onClick.AddListener(OnCloseBtnClick);


        if (NextBtn != null)
            NextBtn.onClick.AddListener(OnNextBtnClick);

        if (GetVerificationCodeBtn != null)
            GetVerificationCodeBtn.onClick.AddListener(OnGetVerificationCodeBtnClick);
    }

    private void OnGetVerificationCodeBtnClick()
    {
        QCMessageManager.instance.Dispatch("newtelauthentication_getverificationcodebtn_click", null, string.Empty);
    }

    private void OnNextBtnClick()
    {
        QCMessageManager.instance.Dispatch("newtelauthentication_nextbtn_click", null, string.Empty);
    }

    private void OnCloseBtnClick()
    {
        QCMessageManager.instance.Dispatch("newtelauthentication_closebtn_click", null, string.Empty);
    }

    private void OnBackBtnClick()
    {
        QCMessageManager.instance.Dispatch("newtelauthentication_backbtn_click", null, string.Empty);
    }


    /// <summary>
    /// 开始倒计时
    /// </summary>
    public void StartCountDown()
    {
        _totalSecond = 1;
        _startCountDown = true;
        _endTime = DateTime.Now.AddSeconds(60);
        // Turning off the Button component stops clicks, so no second code request goes out until
        // Update turns it back on.
        GetVerificationCodeBtn.enabled = false;
    }

    /// <summary>
    /// Update
    /// </summary>
    private void Update()
    {
        #region -----倒计时-----
        if (_startCountDown)
        {
            if (!base.gameObject.activeSelf)
            {
                return;
            }
            _tickTime += Time.deltaTime;
            if (_tickTime >= 1f)    //刷新频率，1秒刷新一次
            {
                // The span is negative while time remains. At 15 s after the start it is about -45
                // s, which is rounded, made positive and passed to SecondFormat for the label.
                _timeSpan = DateTime.Now.Subtract(_endTime);           //当前时间减去结束时间差值
                _totalSecond = _timeSpan.TotalSeconds;				   //获取
                // Once the end time is reached, the countdown stops, the button works again and
                // the label returns to its idle text.
                if (_totalSecond >= 0)
                {
                    _totalSecond = 0;
                    _startCountDown = false;
                    GetVerificationCodeBtn.enabled = true;
                    GetVerificationCode.text = "获取验证码";
                }
                else   //如果小于0
                {
                    GetVerificationCode.text = UnityUtilTools.SecondFormat((long)Math.Abs(Math.Round(_totalSecond)), true) + "秒后重发";
                }
                _tickTime = 0f;
            }
        }
        #endregion
    }



    /// <summary>
    /// 界面初始化
    /// </summary>
    public override void Init()
    {

    }

    /// <summary>
    /// 界面数据设置
    /// </summary>
    /// <param name="data"></param>
    public override void SetData(object data)
    {
        // data must be a string. An 11-digit value such as 12345678901 shows as 123*****901, and a
        // value shorter than 8 characters makes Substring throw.
        string Tel = (string)data;
        TelNumText.text = "请输入" + Tel.Substring(0, 3) + "*****" + Tel.Substring(8) + "收到的短信验证码";
    }
}
