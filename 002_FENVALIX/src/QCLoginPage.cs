/*
 * Login screen view. It binds its controls by child path, fills the area dropdown with one entry
 * per country plus an email entry, and turns each button click into a QCMessageManager dispatch
 * for QCLoginMediator. It holds no login logic: QCLoginCommand reads UserNameInput, PasswordInput
 * and CurrentCountData and writes RemainText. Choosing a dropdown entry clears the inputs, sets
 * the length limit and CurrentCountData, and dispatches a tip message.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;
public class QCLoginPage : UIViewBase
{
    public const string NAME = "QCLogin";
    public InputField UserNameInput;
    public InputField PasswordInput;
    public Dropdown AreaDropdown;
    public Button RegistBtn;

    public Button VerificationCodeLoginBtn;
    public Button LoginBtn;
    public Button ForgetPasswordBtn;

    public Button WechatLoginBtn;
    public Button SinaLoginBtn;
    public Button QQLoginBtn;

    public Text RemainText;

    public Button PayBtn;



    /// <summary>
    /// Country behind the selected dropdown entry, or null for the email entry; the login command
    /// uses null to choose email validation.
    /// </summary>
    public Country CurrentCountData;

    public QCLoginPage()
    {

    }
    public void Awake()
    {
        // transform.Find returns null for a missing path, and GetComponent then throws, so the
        // hierarchy must keep these exact names.
        UserNameInput = transform.Find("Center/UserInputText/UserNameInput").GetComponent<InputField>();
        PasswordInput = transform.Find("Center/PasswordInputText/PassWordInput").GetComponent<InputField>();
        AreaDropdown = transform.Find("Center/UserInputText/Dropdown").GetComponent<Dropdown>();
        RegistBtn = transform.Find("Center/RegistBtn").GetComponent<Button>();
        VerificationCodeLoginBtn = transform.Find("Center/VerificationCodeLoginBtn").GetComponent<Button>();
        LoginBtn = transform.Find("Center/LoginBtn").GetComponent<Button>();
        ForgetPasswordBtn = transform.Find("Center/ForgetPasswordBtn").GetComponent<Button>();
        RemainText = transform.Find("Center/RemainText").GetComponent<Text>();

        WechatLoginBtn = transform.Find("Bottom/WechatLoginBtn").GetComponent<Button>();
        SinaLoginBtn = transform.Find("Bottom/SinaLoginBtn").GetComponent<Button>();
        QQLoginBtn = transform.Find("Bottom/QQLoginBtn").GetComponent<Button>();
        PayBtn = transform.Find("Bottom/TextBtn").GetComponent<Button>();
        PayBtn.onClick.AddListener(OnPayBtnClick);
        // Filling the dropdown in Awake gives CurrentCountData a value before Start runs and
        // before any click.
        SetDropDown();
    }

    public void RefreshUI()
    {
        UserNameInput.text = null;
        PasswordInput.text = null;
    }
    void OnPayBtnClick()
    {
        QCMessageManager.instance.Dispatch(QCLoginMediator.QCLOGIN_PAY_CLICK);
    }
    void Start()
    {
        RegistBtn.onClick.AddListener(OnRegistBtnClick);
        VerificationCodeLoginBtn.onClick.AddListener(OnVerificationCodeLoginBtnClick);
        LoginBtn.onClick.AddListener(OnLoginBtnClick);
        ForgetPasswordBtn.onClick.AddListener(OnForgetPasswrodBtnClick);

        WechatLoginBtn.onClick.AddListener(OnWechatLoginBtnClick);
        SinaLoginBtn.onClick.AddListener(OnSinaLoginBtnClick);
        QQLoginBtn.onClick.AddListener(OnQQLoginBtnClick);
        // Clearing runtime listeners first leaves this lambda as the only runtime handler for
        // value changes.
        AreaDropdown.onValueChanged.RemoveAllListeners();

        AreaDropdown.onValueChanged.AddListener((int value) =>
        {
            SetCurrentCountryData(value);
        });
    }

    void SetDropDown()
    {
        // Options are added in the same enumeration order that SetCurrentCountryData walks, so
        // dropdown index i maps to the i-th country from GetAll; the email entry comes last.
        AreaDropdown.ClearOptions();
        foreach (var kvp in CountryDataManager.Instance.GetAll()) { 
            AreaDropdown.AddOptions(new List<string>() { kvp.Value.GetViewAreaCode() });
        }
        //添加邮箱选项
        AreaDropdown.AddOptions(new List<string>() { "邮箱" });
        // The value-changed listener is attached only in Start, so the first selection is applied
        // by calling SetCurrentCountryData directly.
        AreaDropdown.value = 0;
        SetCurrentCountryData(0);
    }

    /// <summary>
    /// 通过下拉框的索引获取选择的国家信息
    /// </summary>
    /// <param name="index"></param>
    void SetCurrentCountryData(int index)
    {
        // Both inputs are cleared before the new limit applies, so text typed for one country does
        // not carry over to another.
        RefreshUI();
        int i = 0;
        foreach (var kvp in CountryDataManager.Instance.GetAll()) { 
            DebugConsole.Log(i);
            // Counts from 0 and stops at the country whose position equals index. It sets that
            // country's phone length as the character limit and dispatches a tip built from the
            // country name and "+" plus its area code, e.g. "+44" for code 44.
            if (i == index)
            {
                CurrentCountData = kvp.Value;
                UserNameInput.characterLimit = kvp.Value.phoneNumberLength;
                UserNameInput.text = string.Empty;
                QCMessageManager.instance.Dispatch(QCLoginMediator.CHANGETEL_DROPDOWN_TIPS, TextDataManager.Instance.GetTextFormat(50, kvp.Value.GetName(), "+" + kvp.Value.areCode));
                DebugConsole.Log("选择后：" + i);
                return;
            }
            i++;
            // The email settings (limit 20 and the email tip) are applied when the counter reaches
            // 3. For example, with three countries and email at index 3, no country matches, the
            // third pass raises the counter to 3, email mode is set, and the loop ends.
            if(i == 3)
            {
                UserNameInput.characterLimit = 20;
                UserNameInput.text = string.Empty;
                QCMessageManager.instance.Dispatch(QCLoginMediator.CHANGETEL_DROPDOWN_TIPS, "你当前所选择的登录方式为:邮箱");
            }
         }
        // Reached when no country sits at index, as for the email entry.
        CurrentCountData = null;
    }
    /// <summary>
    /// QQ登录按钮广播
    /// </summary>
    void OnQQLoginBtnClick()
    {
        QCMessageManager.instance.Dispatch(QCLoginMediator.QCLOGIN_ONQQLOGINBTN_CLICK);
    }
    /// <summary>
    /// 新浪微博登录按钮广播
    /// </summary>
    void OnSinaLoginBtnClick()
    {
        QCMessageManager.instance.Dispatch(QCLoginMediator.QCLOGIN_ONSINALOGINBTN_CLICK);
    }
    /// <summary>
    /// 微信登录按钮广播
    /// </summary>
    void OnWechatLoginBtnClick()
    {
        QCMessageManager.instance.Dispatch(QCLoginMediator.QCLOGIN_ONWECHATBTN_CLICK);
    }
    /// <summary>
    /// 忘记密码按钮广播
    /// </summary>
    void OnForgetPasswrodBtnClick()
    {
        QCMessageManager.instance.Dispatch(QCLoginMediator.QCLOGIN_ONFORGETPASSWORDBTN_CLICK);
    }
    /// <summary>
    /// 验证码登录界面广播
    /// </summary>
    void OnVerificationCodeLoginBtnClick()
    {
        QCMessageManager.instance.Dispatch(QCLoginMediator.QCLOGIN_ONVERIFICATIONCODELOGINBTN_CLICK);
    }
    /// <summary>
    /// 登录按钮广播
    /// </summary>
    void OnLoginBtnClick()
    {
        QCMessageManager.instance.Dispatch(QCLoginMediator.QCLOGIN_ONLOGINBTN_CLICK);
    }
    /// <summary>
    /// 注册按钮广播
    /// </summary>
    void OnRegistBtnClick()
    {
        QCMessageManager.instance.Dispatch(QCLoginMediator.QCLOGIN_ONREGISTBTN_CLICK);
    }
    public override void Init()
    {
        
    }
    public override void SetData(object data)
    {
    }


}
