/*
 * A form for binding a phone number. It has a country dropdown, a number input, and next and back
 * buttons that dispatch messages. The dropdown options come from CountryDataManager.GetAll in
 * enumeration order. A selected index is turned back into a country by walking the same
 * enumeration, so both walks must see the same order. Choosing a country clears the input and sets
 * its length limit. It also stores the area code and dispatches a tip message with the country's
 * name and code.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;

public class MyBindTelPage : UIViewBase
{
    public const string NAME = "MyBindTel";

    #region [UI]

    public Button BackBtn;
    public Dropdown Dropdown;
    public InputField TelInput;
    public Button NextBtn;

    #endregion

    /// <summary>
    /// Area code of the selected country as text, read by MyBindTelCommand when moving on.
    /// </summary>
    public string currentAreaCode;
    /// <summary>
    /// The selected country; its id decides which phone format the command checks.
    /// </summary>
    public Country CurrentCountData;

    public MyBindTelPage(){}

    #region [Unity_Base]
    //由于UIManager的设计为隐藏关闭,因此Awake、Start亦只会执行一次

    
	public void Awake()
    {
        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        Dropdown = transform.Find("Center/GameObject/Dropdown").GetComponent<Dropdown>();
        TelInput = transform.Find("Center/GameObject/TelInput").GetComponent<InputField>();
        NextBtn = transform.Find("Center/NextBtn").GetComponent<Button>();
        
    }
	public void Start()
    {
        if (BackBtn != null) BackBtn.onClick.AddListener(OnBackBtnClick);

        if (NextBtn != null) NextBtn.onClick.AddListener(OnNextBtnClick);
        
        // Fills the options and selects index 0 before the listener is attached, so the first
        // selection is applied by the direct call inside SetDropDown.
        SetDropDown();
        Dropdown.onValueChanged.AddListener(SetCurrentCountryData);
    }

    private void SetDropDown()
    {
        Dropdown.ClearOptions();
        foreach (var countrys in CountryDataManager.Instance.GetAll())
        {
            // Adds one option per country, labelled with its area code, in GetAll order.
            Dropdown.AddOptions(new List<string>()
            {
                countrys.Value.GetViewAreaCode()
            });
        }
        Dropdown.value = 0;
        SetCurrentCountryData(0);
    }
    
    private void SetCurrentCountryData(int index)
    {
        TelInput.text = string.Empty;
        int i = 0;
        // Walks the same enumeration to the index-th country.
        foreach (var countrys in CountryDataManager.Instance.GetAll())
        {
            if (i == index)
            {
                CurrentCountData = countrys.Value;
                // Limits input to that country's phone number length.
                TelInput.characterLimit = countrys.Value.phoneNumberLength;
                TelInput.text = string.Empty;
                // Text entry 50 is formatted with the country name and "+" plus the area code,
                // e.g. area code 86 gives "+86".
                QCMessageManager.instance.Dispatch("changetel_dropdown_tips",TextDataManager.Instance.GetTextFormat(50,countrys.Value.GetName(),"+"+ countrys.Value.areCode),string.Empty);
                currentAreaCode = countrys.Value.areCode.ToString();
                return;
            }
            i++;
        }
        // An index past the last country leaves no selection; currentAreaCode keeps its old value.
        CurrentCountData = null;
    }
    #endregion

    #region [回调]

    #region [Cilck]

    private void OnNextBtnClick()
    {
        QCMessageManager.instance.Dispatch("mybindtel_nextbtn_click");
    }

    private void OnBackBtnClick()
    {
        QCMessageManager.instance.Dispatch("mybindtel_backbtn_click");
    }

    #endregion

    #endregion

    /// <summary>
    /// 初始页面
    /// </summary>
    public override void Init()
    {
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="data"></param>
    public override void SetData(object data)
    {
    }
}
