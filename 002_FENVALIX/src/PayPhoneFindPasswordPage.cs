/*
 * Phone password-recovery page that binds its buttons, code input and number label by child path,
 * forwards clicks through QCMessageManager with no payload, and runs the resend countdown.
 * StartCountDown sets a wall-clock end time and disables the get-code button. Update then rewrites
 * the button label about once per second until that time passes, and then re-enables the button.
 * Init fills the mobile number from AppProxy and clears the code.
 */
using UnityEngine;
using RALNOZA.Core.Manager;
using UnityEngine.UI;
using System;

public class PayPhoneFindPasswordPage : UIViewBase
{
    public const string NAME = "PayPhoneFindPassword";

    public Button BackBtn;      //返回按钮
    public Button NextStepBtn;          //下一步按钮
    public Button GetVerificationCodeBtn;       //获得验证码按钮
    public Text VerificationCodeText;           //验证码文本
    public InputField VerificationCode;         //验证码
    public Text MobileNumber;           //手机号码

    /// <summary>
    /// True from StartCountDown until Update sees the end time pass; while false, Update does
    /// nothing.
    /// </summary>
    bool _startCountDown;
    /// <summary>
    /// Wall-clock end of the countdown, set 60 seconds ahead.
    /// </summary>
    DateTime _endTime;
    TimeSpan _timeSpan;
    /// <summary>
    /// Seconds accumulated since the last label refresh. Starting at 1 makes the first countdown
    /// refresh at once. Later countdowns start from the 0 left by the last refresh and wait about a
    /// second.
    /// </summary>
    float _tickTime = 1;
    /// <summary>
    /// Seconds from the end time to now: negative while counting, and set to 0 when done.
    /// </summary>
    double _totalSecond;


    /// <summary>
    /// Looks up every control by child path once. A missing path throws in GetComponent and leaves
    /// the following controls unset.
    /// </summary>
    public void Awake()
    {
        BackBtn = transform.Find("Top/Back").GetComponent<Button>();
        BackBtn.onClick.AddListener(OnBackBtnClick);

        NextStepBtn = transform.Find("Center/NextStepBtn").GetComponent<Button>();
        NextStepBtn.onClick.AddListener(OnNextStepBtnClick);

        GetVerificationCodeBtn = transform.Find("Center/Image/Phone/GetVerificationCode").GetComponent<Button>();
        GetVerificationCodeBtn.onClick.AddListener(OnGetVerificationCodeBtnClick);

        VerificationCodeText = transform.Find("Center/Image/Phone/GetVerificationCode/Text").GetComponent<Text>();

        VerificationCode = transform.Find("Center/Image/VerificationCode/InputField").GetComponent<InputField>();

        MobileNumber = transform.Find("Center/Image/Phone/MobileNumber").GetComponent<Text>();
    }

    /// <summary>
    ///  开始倒计时
    /// </summary>
    public void StartCountDown()
    {
       
        _totalSecond = 1d;
        _startCountDown = true;
        // Measured against DateTime.Now rather than summed frame time, so time spent while the
        // page is inactive still counts down.
        _endTime = DateTime.Now.AddSeconds(60);
        // Disabling the Button component stops it taking clicks until Update re-enables it.
        GetVerificationCodeBtn.enabled = false;
    }

    void Update()
    {
        if (_startCountDown && this.gameObject.activeSelf)
        {
            _tickTime += Time.deltaTime;

            // Refreshes about once per second. Frame time past the threshold is dropped when
            // _tickTime is reset to 0, so refreshes drift slightly later than exact seconds.
            if (_tickTime >= 1)
            {
                _timeSpan = DateTime.Now.Subtract(_endTime);
                _totalSecond = _timeSpan.TotalSeconds;
                // Once now is at or past the end time, the countdown stops, the button is
                // restored, and its label is taken from TextDataManager by id.
                if (_totalSecond >= 0)
                {
                    _totalSecond = 0;
                    _startCountDown = false;

                    GetVerificationCodeBtn.enabled = true;
                    VerificationCodeText.text = TextDataManager.Instance.GetText(106);
                }
                else
                {
                    // Example: with 42.4 s left, _totalSecond is -42.4, Math.Round gives -42, and
                    // Abs passes 42 to SecondFormat before the suffix is appended. Math.Round
                    // rounds halves to even, so -42.5 also gives 42.
                    VerificationCodeText.text = UnityUtilTools.SecondFormat((long)System.Math.Abs(System.Math.Round(_totalSecond)), true) + "后重新获取";
                }
                _tickTime = 0;
            }
        }
    }

    /// <summary>
    /// 获取验证码按钮点击事件
    /// </summary>
    void OnGetVerificationCodeBtnClick()
    {
        // Only dispatches the name; the command sends the request and starts the countdown.
        QCMessageManager.instance.Dispatch(PayPhoneFindPasswordMediator.PAYPHONEFINDPASSWORD_GETVERIFICATIONCODEBTN_CLICK, null, string.Empty);


    }

    /// <summary>
    /// 下一步按钮点击事件
    /// </summary>
    void OnNextStepBtnClick()
    {
        
        QCMessageManager.instance.Dispatch(PayPhoneFindPasswordMediator.PAYPHONEFINDPASSWORD_NEXTSTEPBTN_CLICK, null, string.Empty);
    }

    /// <summary>
    /// 返回按钮点击事件
    /// </summary>
    void OnBackBtnClick()
    {
        QCMessageManager.instance.Dispatch(PayPhoneFindPasswordMediator.PAYPHONEFINDPASSWORD_BACKBTN_CLICK, null, string.Empty);
     
    }

    /// <summary>
    /// Throws if AppProxy.instance or its getalluserinfoVO is null. The code input is cleared on
    /// every entry, so a code from an earlier visit is not carried over.
    /// </summary>
    public override void Init()
    {
        MobileNumber.text = AppProxy.instance.getalluserinfoVO.mobile;
        VerificationCode.text = string.Empty;
    }

    public override void SetData(object data)
    {

    }
}
