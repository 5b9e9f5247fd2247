/*
 * Phone-binding page. Awake finds the widgets, wires the back and confirm buttons and fills the
 * area-code dropdown from CountryDataManager, and Start wires the code button and dropdown
 * changes. Clicks are dispatched by name through QCMessageManager for PayBindPhoneMediator. A
 * dropdown index is mapped to a country by walking the same GetAll enumeration, and that country
 * sets the phone field's length limit. StartCountDown and Update lock the code button for 60
 * seconds and refresh its label once a second.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using RALNOZA.Core.Manager;

public class PayBindPhonePage : UIViewBase
{
    public new const string NAME = "PayBindPhone";
    public Button BackBtn;
    public Button ConfirmBtn;
    public Dropdown Phone;
    public InputField VerificationCodeInput;
    public Button GetVerificationCode;
    public InputField TelInput;
    public Text GetCodeText;
    public Country CurrentCountData;
    /// <summary>
    /// _endTime is the unlock moment, _totalSecond is the signed number of seconds from it, and
    /// _tickTime sums frame time. The initial value of 1 makes the first countdown refresh on its
    /// first Update.
    /// </summary>
    private bool _startCountDown;
    private DateTime _endTime;
    private TimeSpan _timeSpan;
    private double _totalSecond;
    private float _tickTime = 1;

    public void Awake()
    {
        TelInput = FindChildUtil.FindChild<InputField>(transform, "TelInput");
        GetVerificationCode = FindChildUtil.FindChild<Button>(transform, "GetVerificationCode");
        VerificationCodeInput = FindChildUtil.FindChild<InputField>(transform, "VerificationCodeInput");
        Phone = FindChildUtil.FindChild<Dropdown>(transform, "Phone");
        GetCodeText = FindChildUtil.FindChild<Text>(transform, "GetCodeText");
        BackBtn = transform.Find("Top/Back").GetComponent<Button>();
        BackBtn.onClick.AddListener(OnBackBtnClick);
        ConfirmBtn = transform.Find("Center/Confirm").GetComponent<Button>();
        ConfirmBtn.onClick.AddListener(OnConfirmBtnClick);
        SetDropDown();
    }
    public void Start()
    {
        GetVerificationCode.onClick.AddListener(OnGetVerificationCodeBtnClick);
        // Removing the existing listeners first means only the listener added below reacts to
        // selection changes.
        Phone.onValueChanged.RemoveAllListeners();
        Phone.onValueChanged.AddListener((value) =>
        {
            SetCurrentCountryData(value);
        });
    }

    private void OnGetVerificationCodeBtnClick()
    {
        QCMessageManager.instance.Dispatch(PayBindPhoneMediator.PAYBINDPHONE_GETVERIFICATIONCODEBTN_CLICK);
    }

    private void OnConfirmBtnClick()
    {
        QCMessageManager.instance.Dispatch(PayBindPhoneMediator.PAYBINDPHONE_CONFIRMBTN_CLICK);
    }

    private void OnBackBtnClick()
    {
        QCMessageManager.instance.Dispatch(PayBindPhoneMediator.PAYBINDPHONE_BACKBTN_CLICK);
    }

    private void SetDropDown()
    {
        // Options are added one per country in GetAll order, and SetCurrentCountryData depends on
        // that same order to turn an index back into a country.
        Phone.ClearOptions();
        foreach (var currentData in CountryDataManager.Instance.GetAll())
        {
            Phone.AddOptions(new List<string> { currentData.Value.GetViewAreaCode() });
        }

        // Setting value here runs before Start adds the change listener, so the first country is
        // applied by the explicit call that follows.
        Phone.value = 0;
        SetCurrentCountryData(0);
    }

    private void SetCurrentCountryData(int index)
    {
        // The number is cleared on every change because the length limit may differ between
        // countries. An index past the last entry, such as 0 when there are no countries, leaves
        // CurrentCountData null and the limit unchanged.
        TelInput.text = string.Empty;
        int i = 0;
        foreach (var currentData in CountryDataManager.Instance.GetAll())
        {
            if (i == index)
            {
                CurrentCountData = currentData.Value;
                TelInput.characterLimit = currentData.Value.phoneNumberLength;
                return;
            }
            i++;
        }

        CurrentCountData = null;
    }


    public void StartCountDown()
    {
        _totalSecond = 1;
        _startCountDown = true;
        _endTime = DateTime.Now.AddSeconds(60);
        GetVerificationCode.enabled = false;
    }

    private void Update()
    {
        if (_startCountDown && gameObject.activeSelf)
        {
            _tickTime += Time.deltaTime;
            if (_tickTime >= 1f)
            {
                // The difference is negative while counting down. With 59.4 seconds left,
                // _totalSecond is -59.4, rounds to -59, and 59 goes to SecondFormat ahead of the
                // fixed suffix. At zero or above, the button is re-enabled.
                _timeSpan = DateTime.Now.Subtract(_endTime);
                _totalSecond = _timeSpan.TotalSeconds;
                if (_totalSecond >= 0)
                {
                    _totalSecond = 0;
                    _startCountDown = false;
                    GetVerificationCode.enabled = true;
                    GetCodeText.text =
                        TextDataManager.Instance.GetText(106);
                }
                else
                {
                    var realTime = UnityUtilTools.SecondFormat((int)Math.Abs((Math.Round(_totalSecond))), true);
                    GetCodeText.text = realTime + "后重新获取";
                }
                _tickTime = 0;
            }
        }
    }

    public override void Init()
    {
        TelInput.text = string.Empty;
        VerificationCodeInput.text = string.Empty;
    }

    public override void SetData(object data)
    {
        
    }
}
