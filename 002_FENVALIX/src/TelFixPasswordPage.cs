/*
 * Unity view for resetting a password by phone. Awake looks up the controls by path, and Start
 * wires the buttons and the country dropdown, then fills the dropdown; each click only dispatches
 * an event string for the mediator. Choosing a country clears the inputs, sets the phone length
 * limit and dispatches a tip. After the command calls StartCountDown, Update rewrites the code
 * button label about once a second until sixty seconds have passed, then re-enables the button.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using RALNOZA.Core.Manager;
using System;

public class TelFixPasswordPage : UIViewBase {
	public const string NAME = "TelFixPassword";

	public Button BackBtn;
	public Dropdown Dropdown;
	public InputField TelInput;
	public InputField VerificationCodeInput;
	public Button GetCodeBtn;
	public Text GetCodeText;
	public InputField SettingPasswordInput;
	public InputField ConfirmPasswordInput;
	public Button ConfirmTheChangeBtn;
	public Text RemainText;
	/// <summary>
	/// The country picked in the dropdown; the command reads its id and area code. It is null when
	/// the index matches no country.
	/// </summary>
	public Country CurrentCountData;

	private bool _startCountDown = false;
	private DateTime _endTime;
	private TimeSpan _timeSpan;
	private double _totalSecond;
	private float _tickTime = 1.0f;

	public void Awake() {
		BackBtn = transform.Find ("Top/BackBtn").GetComponent<Button> ();	
		Dropdown = transform.Find ("Center/Tel/Dropdown").GetComponent<Dropdown>();
		TelInput = transform.Find ("Center/Tel/TelInput").GetComponent<InputField>();
		VerificationCodeInput = transform.Find ("Center/VerificationCode/VerificationCodeInput").GetComponent<InputField>();
		GetCodeBtn = transform.Find ("Center/VerificationCode/GetCodeBtn").GetComponent<Button>();
		SettingPasswordInput = transform.Find ("Center/SettingPassword/SettingPasswordInput").GetComponent<InputField>();
		ConfirmPasswordInput = transform.Find ("Center/ConfirmPassword/ConfirmPasswordInput").GetComponent<InputField>();
		ConfirmTheChangeBtn = transform.Find ("Center/ConfirmTheChangeBtn").GetComponent<Button>();
		GetCodeText = transform.Find ("Center/VerificationCode/GetCodeBtn").GetComponent<Text>();
		RemainText = transform.Find ("Center/RemainText").GetComponent<Text>();
	}

	public void Start () {
		if (BackBtn != null) {
			BackBtn.onClick.AddListener (OnBackBtnClick);
		}
		if (Dropdown != null) {
			// Existing listeners are removed before adding the one that maps the chosen index to a
			// country.
			Dropdown.onValueChanged.RemoveAllListeners();
			Dropdown.onValueChanged.AddListener(delegate(int value) {
				SetCurrentCountryData(value);
			});
		}
		if (GetCodeBtn != null) {
			GetCodeBtn.onClick.AddListener(OnGetCodeBtnClick);
		}
		if (ConfirmTheChangeBtn != null) {
			ConfirmTheChangeBtn.onClick.AddListener(OnConfirmTheChangeBtnClick);
		}

		//set countrydrop
		SetDropDown();
	}
	
	/// <summary>
	/// Options are added in the order GetAll enumerates countries, which is the same order
	/// SetCurrentCountryData walks to map an index back to a country.
	/// </summary>
	private void SetDropDown() {
		Dropdown.ClearOptions();
		foreach (KeyValuePair<int, Country> data in CountryDataManager.Instance.GetAll()) {
			Dropdown.AddOptions(new List<string>{data.Value.GetViewAreaCode()});
		}
		Dropdown.value = 0;
		SetCurrentCountryData(0);
	}
	
	private void SetCurrentCountryData(int index) {
		TelInput.text = string.Empty;
		VerificationCodeInput.text = string.Empty;
		ConfirmPasswordInput.text = string.Empty;
		SettingPasswordInput.text = string.Empty;
		int hostIndex = 0;
		// Counts through the countries to reach the index-th one, so index 2 stops at the third
		// entry. On a match it limits the phone field to that country's number length and
		// dispatches the tip, which is text 50 formatted with the name and "+" plus the area code.
		foreach (KeyValuePair<int, Country> data in CountryDataManager.Instance.GetAll()) {
			if (hostIndex == index) {
				CurrentCountData = data.Value;
				TelInput.characterLimit = data.Value.phoneNumberLength;
				TelInput.text = string.Empty;
				QCMessageManager.instance.Dispatch (TelFixPasswordMediator.CHANGETEL_DROPDOWN_TIPS, TextDataManager.Instance.GetTextFormat(50, data.Value.GetName(), "+"+data.Value.areCode));
				return;
			}
			hostIndex += 1;
		}
		// Reached only when index is past the last country.
		CurrentCountData = null;
	}
	
	/// <summary>
	/// _endTime is fixed on the wall clock 60 seconds ahead, so the remaining time comes from the
	/// clock, not from counted frames. Disabling the Button component blocks further code requests
	/// until Update re-enables it.
	/// </summary>
	public void StartCountDown() {
		_totalSecond = 1;
		_startCountDown = true;
		_endTime = DateTime.Now.AddSeconds(60);
		GetCodeBtn.enabled = false;
	}
	
	private void Update() {
		if (_startCountDown && gameObject.activeSelf) {
			_tickTime += Time.deltaTime;
			if (_tickTime >= 1) {
				// Now minus the end time is negative while time remains; 20 seconds after the
				// start it is about -40, so the label shows 40 formatted seconds. At zero or
				// above, the countdown stops and the button returns with text 106.
				_timeSpan = DateTime.Now.Subtract(_endTime);
				_totalSecond = _timeSpan.TotalSeconds;
				if (_totalSecond >= 0) {
					_totalSecond = 0;
					_startCountDown = false;
					GetCodeBtn.enabled = true;
					GetCodeText.text = TextDataManager.Instance.GetText(106);
				}else {
					GetCodeText.text = "<color=#FF5363>" + UnityUtilTools.SecondFormat((long)Math.Abs(Math.Round(_totalSecond)), true) + "</color><color=#999999>后重新获取</color>";
				}
				_tickTime = 0;
			}
		}
	}
	
	private void OnBackBtnClick() {
		QCMessageManager.instance.Dispatch ("telfixpassword_onbackbtn_click", null);
	}

	private void OnGetCodeBtnClick() {
		QCMessageManager.instance.Dispatch ("telfixpassword_ongetcodebtn_click", null);
	}
	
	private void OnConfirmTheChangeBtnClick() {
		QCMessageManager.instance.Dispatch ("telfixpassword_onconfirmpasswordbtn_click", null);
	}

	public override void Init () {
		SettingPasswordInput.text = string.Empty;
		TelInput.text = string.Empty;
		ConfirmPasswordInput.text = string.Empty;
		VerificationCodeInput.text = string.Empty;
		RemainText.text = string.Empty;
	}

	public override void SetData (System.Object data) {
	}
}
