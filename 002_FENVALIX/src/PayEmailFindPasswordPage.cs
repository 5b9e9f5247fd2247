/*
 * Email password-recovery page. Awake finds the widgets by fixed child paths, and each button
 * click is dispatched by name through QCMessageManager for PayEmailFindPasswordMediator.
 * StartCountDown disables the code button for 60 seconds. Update then rewrites the button label
 * with the remaining time once a second until the deadline passes, and afterwards restores the
 * button and its default text.
 */
using RALNOZA.Core.Manager;
using System;
using UnityEngine;
using UnityEngine.UI;

public class PayEmailFindPasswordPage : UIViewBase
{
    public new const string NAME = "PayEmailFindPassword";
    public Button BackBtn;
    public Button NextStepBtn;
    public Button GetVerificationCodeBtn;
    public Text VerificationCodetext;
    public InputField VerificationCode;
    public Text EmailAdress;
    private bool _startCountDown;
    private DateTime _endTime;
    private TimeSpan _timeSpan;
    private double _totalSecond;
    /// <summary>
    /// _tickTime starts at 1, so the first refresh after the first StartCountDown happens on the
    /// next frame. It is reset to 0 when a countdown ends, so the first refresh of a later
    /// countdown waits about a second.
    /// </summary>
    private float _tickTime = 1;


    public void Awake()
    {
        BackBtn = transform.Find("Top/Back").GetComponent<Button>();
        BackBtn.onClick.AddListener(OnBackBtnClick);
        NextStepBtn = transform.Find("Center/NextStepBtn").GetComponent<Button>();
        NextStepBtn.onClick.AddListener(OnNextStepBtnClick);
        // These lookups depend on the page hierarchy: if a path is not found, Find returns null
        // and the GetComponent call throws.
        GetVerificationCodeBtn = transform.Find("Center/Image/EmailAdress/GetVerificationCode").GetComponent<Button>();
        GetVerificationCodeBtn.onClick.AddListener(OnGetVerificationCodeBtnClick);
        VerificationCodetext = transform.Find("Center/Image/EmailAdress/GetVerificationCode/Text").GetComponent<Text>();
        VerificationCode = transform.Find("Center/Image/VerificationCode/InputField").GetComponent<InputField>();
        EmailAdress = transform.Find("Center/Image/EmailAdress/Text").GetComponent<Text>();
    }


    public void StartCountDown()
    {
        _totalSecond = 1;
        _startCountDown = true;
        _endTime = DateTime.Now.AddSeconds(60);
        GetVerificationCodeBtn.enabled = false;
    }

    private void Update()
    {
        if (_startCountDown && gameObject.activeSelf)
        {
            _tickTime += Time.deltaTime;
            if (_tickTime >= 1f)
            {
                _timeSpan = DateTime.Now.Subtract(_endTime);
                _totalSecond = _timeSpan.TotalSeconds;
                // Once the current time reaches _endTime, the difference is zero or positive. That
                // ends the countdown and shows text 106 from TextDataManager.
                if (_totalSecond >= 0)
                {
                    _totalSecond = 0;
                    _startCountDown = false;
                    GetVerificationCodeBtn.enabled = true;
                    VerificationCodetext.text =
                        TextDataManager.Instance.GetText(106);
                }
                else
                {
                    // Example: with 30.6 seconds left, the difference is -30.6, which rounds to
                    // -31, so 31 seconds is formatted ahead of the fixed suffix.
                    var realTime = UnityUtilTools.SecondFormat((int) Math.Abs((Math.Round(_totalSecond))),true);
                    VerificationCodetext.text = realTime + "后重新获取";
                }
                _tickTime = 0;
            }
        }
    }

    private void OnGetVerificationCodeBtnClick()
    {
        QCMessageManager.instance.Dispatch(PayEmailFindPasswordMediator.PAYEMAILFINDPASSWORD_GETVERIFICATIONCODEBTN_CLICK);
    }

    private void OnNextStepBtnClick()
    {
        QCMessageManager.instance.Dispatch(PayEmailFindPasswordMediator.PAYEMAILFINDPASSWORD_NEXTSTEPBTN_CLICK);
    }

    private void OnBackBtnClick()
    {
        QCMessageManager.instance.Dispatch(PayEmailFindPasswordMediator.PAYEMAILFINDPASSWORD_BACKBTN_CLICK);
    }

    public override void Init()
    {
        VerificationCode.text = string.Empty;
    }
    public override void SetData(object data)
    {
        
    }
}
