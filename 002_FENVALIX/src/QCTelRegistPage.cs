/*
 * Implements the phone-number registration screen as a PureMVC mediator paired with a Unity view.
 * The page finds its controls under fixed child paths in Awake and fills the area-code dropdown
 * from CountryDataManager. Each button click becomes a QCMessageManager dispatch named by one of
 * the mediator's constants. The mediator lists those names and forwards each to the
 * QCTelRegistCommand notification, moving the original name into the type field. Server results
 * and the view-enter event come back through the same mediator, which forwards them or clears the
 * inputs, and after StartCountDown, Update rewrites the get-code label about once per second until
 * a 60-second deadline passes.
 */
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Routes page events and server replies to the command; apart from the view component given at
/// construction it keeps no state.
/// </summary>
public class QCTelRegistMediator : Mediator
{
    public new const string NAME = "QCTelRegistMediator";
    public const string QCTELREGIST_ONBACKBTN_CLICK = "qctelregist_onbackbtn_click";
    public const string QCTELREGIST_ONGETCODEBTN_CLICK = "qctelregist_ongetcodebtn_click";
    public const string QCTELREGIST_ONEMAILREGISTBTN_CLICK = "qctelregist_onemailregistbtn_click";
    public const string QCTELREGIST_ONREGIST_CLICK = "qctelregist_onregistbtn_click";
    public const string QCTELREGIST_ONWECHATLOGINBTN_CLICK = "qctelregist_onwechatloginbtn_click";
    public const string QCTELREGIST_ONSINALOGINBTN_CLICK = "qctelregist_onsinaloginbtn_click";
    public const string QCTELREGIST_ONQQLOGINBTN_CLICK = "qctelregist_onqqloginbtn_click";
    public const string QCTELREGIST_USERAGREEMENTBTN_CLICK = "qctelregist_useragreementbtn_click";
    /// <summary>
    /// Same string as QCVerificationCodeLoginMediator.CHANGETEL_DROPDOWN_TIPS, so when both
    /// mediators are registered a tip sent under this name reaches both of them.
    /// </summary>
    public const string CHANGETEL_DROPDOWN_TIPS = "changetel_dropdown_tips";

    public QCTelRegistMediator(string mediatorName = null, object viewComponent = null)
        : base(mediatorName, viewComponent)
    {
    }

    /// <summary>
    /// Besides this page's click constants it subscribes to the view-enter event, the code-request
    /// name and two server-success names, so those results also reach this page's command.
    /// </summary>
    public override System.Collections.Generic.IList<string> ListNotificationInterests()
    {
        return new System.Collections.Generic.List<string>()
        {
            QCTELREGIST_ONBACKBTN_CLICK,
            QCTELREGIST_ONEMAILREGISTBTN_CLICK,
            QCTELREGIST_ONGETCODEBTN_CLICK,
            QCTELREGIST_ONQQLOGINBTN_CLICK,
            QCTELREGIST_ONREGIST_CLICK,
            QCTELREGIST_ONSINALOGINBTN_CLICK,
            QCTELREGIST_ONWECHATLOGINBTN_CLICK,
            CHANGETEL_DROPDOWN_TIPS,
            "view_enter_event",
            "user/register/v1/mobile/code/get",
            QCTELREGIST_USERAGREEMENTBTN_CLICK,
            "net_successuser/register/v1/mobile/register",
            "net_api_succeedbuild/user/v1/info/get"
        };
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        // Every case but view entry re-sends under the single name QCTelRegistCommand with the
        // incoming name as the type, so the receiver has to branch on type; only the dropdown tip
        // keeps its body, the formatted country message.
        switch (notification.Name)
        {
            case QCTELREGIST_ONBACKBTN_CLICK:
                this.SendNotification("QCTelRegistCommand", null, QCTELREGIST_ONBACKBTN_CLICK);
                break;
            case "user/register/v1/mobile/code/get":
                this.SendNotification("QCTelRegistCommand", null, "user/register/v1/mobile/code/get");
                break;
            case QCTELREGIST_ONEMAILREGISTBTN_CLICK:
                this.SendNotification("QCTelRegistCommand", null, QCTELREGIST_ONEMAILREGISTBTN_CLICK);
                break;
            case QCTELREGIST_ONGETCODEBTN_CLICK:
                this.SendNotification("QCTelRegistCommand", null, QCTELREGIST_ONGETCODEBTN_CLICK);
                break;
            case QCTELREGIST_ONQQLOGINBTN_CLICK:
                this.SendNotification("QCTelRegistCommand", null, QCTELREGIST_ONQQLOGINBTN_CLICK);
                break;
            case QCTELREGIST_ONREGIST_CLICK:
                this.SendNotification("QCTelRegistCommand", null, QCTELREGIST_ONREGIST_CLICK);
                break;
            case QCTELREGIST_ONSINALOGINBTN_CLICK:
                this.SendNotification("QCTelRegistCommand", null, QCTELREGIST_ONSINALOGINBTN_CLICK);
                break;
            case QCTELREGIST_ONWECHATLOGINBTN_CLICK:
                this.SendNotification("QCTelRegistCommand", null, QCTELREGIST_ONWECHATLOGINBTN_CLICK);
                break;
            case QCTELREGIST_USERAGREEMENTBTN_CLICK:
                this.SendNotification("QCTelRegistCommand", null, QCTELREGIST_USERAGREEMENTBTN_CLICK);
                break;
            case "net_successuser/register/v1/mobile/register":
                this.SendNotification("QCTelRegistCommand", null, "net_successuser/register/v1/mobile/register");
                break;
            case CHANGETEL_DROPDOWN_TIPS:
                this.SendNotification("QCTelRegistCommand", notification.Body, CHANGETEL_DROPDOWN_TIPS);
                break;
            case "view_enter_event":
                // Entering the view only empties the four text inputs; the selected country and
                // any running countdown are left as they are.
                this.view.RefreshUI();
                break;
            case "net_api_succeedbuild/user/v1/info/get":
                this.SendNotification("QCTelRegistCommand", null, "net_api_succeedbuild/user/v1/info/get");
                break;
            default:
                break;
        }
    }

    public QCTelRegistPage view
    {
        // Null when the view component is not a QCTelRegistPage.
        get { return this.ViewComponent as QCTelRegistPage; }
    }
}

public class QCTelRegistPage : UIViewBase
{
    public new const string NAME = "QCTelRegist";

    public Button BackBtn;

    public Dropdown Dropdown;
    public InputField TelInput;
    public InputField VerificationCodeInput;
    public Button GetCodeBtn;
    public Text GetCodeBtnText;
    public InputField SettingPasswordInput;
    public InputField ConfirmPasswordInput;
    public Toggle UserAgreementToggle;
    public Button UserAgreementBtn;
    public Button EmailRegistBtn;
    public Button RegistBtn;
    public Text RemainText;
    public Button WeChatLoginBtn;
    public Button SinaLoginBtn;
    public Button QQLoginBtn;

    /// <summary>
    /// Country chosen in the dropdown, or null when SetCurrentCountryData was given an index past
    /// the end of the country list.
    /// </summary>
    public Country CurrentCountData;

    /// <summary>
    /// _startCountDown gates the work in Update, and _endTime is an absolute wall-clock deadline,
    /// so time the page spends inactive still counts toward it.
    /// </summary>
    private bool _startCountDown;
    private System.DateTime _endTime;
    private System.TimeSpan _timeSpan;
    private double _totalSecond;
    /// <summary>
    /// Accumulates frame time between label refreshes; starting at 1 makes the first countdown
    /// refresh on its first active frame instead of a second later, and it is reset to 0 after each
    /// refresh.
    /// </summary>
    private float _tickTime = 1f;

    public void RefreshUI()
    {
        // Empties the phone, code and both password fields; called on view entry and on every
        // country change.
        this.TelInput.text = null;
        this.VerificationCodeInput.text = null;
        this.SettingPasswordInput.text = null;
        this.ConfirmPasswordInput.text = null;
    }

    public void Awake()
    {
        // Every control is looked up by a fixed hierarchy path, so renaming or moving a child in
        // the prefab breaks the lookup here.
        this.BackBtn = this.transform.Find("Top/BackBtn").GetComponent<Button>();
        this.Dropdown = this.transform.Find("Center/Tel/Dropdown").GetComponent<Dropdown>();
        this.TelInput = this.transform.Find("Center/Tel/TelInput").GetComponent<InputField>();
        this.VerificationCodeInput = this.transform.Find("Center/VerificationCode/VerificationCodeInput").GetComponent<InputField>();
        this.GetCodeBtn = this.transform.Find("Center/VerificationCode/GetCodeBtn").GetComponent<Button>();
        this.GetCodeBtnText = this.transform.Find("Center/VerificationCode/GetCodeBtn").GetComponent<Text>();
        this.SettingPasswordInput = this.transform.Find("Center/SettingPassword/SettingPasswordInput").GetComponent<InputField>();
        this.ConfirmPasswordInput = this.transform.Find("Center/ConfirmPassword/ConfirmPasswordInput").GetComponent<InputField>();
        this.UserAgreementToggle = this.transform.Find("Center/Other/UserAgreementToggle").GetComponent<Toggle>();
        this.UserAgreementBtn = this.transform.Find("Center/Other/UserAgreementBtn").GetComponent<Button>();
        this.EmailRegistBtn = this.transform.Find("Center/Other/EmailRegistBtn").GetComponent<Button>();
        this.RemainText = this.transform.Find("Center/Other/RemainText").GetComponent<Text>();
        this.RegistBtn = this.transform.Find("Center/Other/RegistBtn").GetComponent<Button>();
        this.WeChatLoginBtn = this.transform.Find("Bottom/WeChatLoginBtn").GetComponent<Button>();
        this.SinaLoginBtn = this.transform.Find("Bottom/SinaLoginBtn").GetComponent<Button>();
        this.QQLoginBtn = this.transform.Find("Bottom/QQLoginBtn").GetComponent<Button>();

        // SetDropDown runs here, before Start attaches the dropdown listener, so the initial
        // country is applied by its own explicit call rather than through onValueChanged.
        SetDropDown();
    }

    public void Start()
    {
        // Each listener is attached only when its control was found, and none is removed later in
        // this class.
        if(this.BackBtn != null)
        {
            this.BackBtn.onClick.AddListener(OnBackBtnClick);
        }

        if(this.GetCodeBtn != null)
        {
            this.GetCodeBtn.onClick.AddListener(OnGetCodeBtnClick);
        }

        if(this.EmailRegistBtn != null)
        {
            this.EmailRegistBtn.onClick.AddListener(OnEmailRegistBtnClick);
        }

        if(this.RegistBtn != null)
        {
            this.RegistBtn.onClick.AddListener(OnRegistBtnClick);
        }

        if (this.WeChatLoginBtn != null)
        {
            this.WeChatLoginBtn.onClick.AddListener(OnWechatLoginBtnClick);
        }

        if (this.SinaLoginBtn != null)
        {
            this.SinaLoginBtn.onClick.AddListener(OnSinaLoginBtnClick);
        }

        if (this.QQLoginBtn != null)
        {
            this.QQLoginBtn.onClick.AddListener(OnQQLoginBtnClick);
        }

        if (this.UserAgreementBtn != null)
        {
            this.UserAgreementBtn.onClick.AddListener(OnUserAgreementBtnClick);
        }

        if (this.Dropdown != null)
        {
            // Drops earlier listeners added from script so the country handler is the only one;
            // the value it receives is the newly selected option index.
            this.Dropdown.onValueChanged.RemoveAllListeners();
            this.Dropdown.onValueChanged.AddListener((value) =>
            {
                SetCurrentCountryData(value);
            });
        }
    }

    /// <summary>
    /// 设置下拉列表
    /// </summary>
    private void SetDropDown()
    {
        // Rebuilds the list with one option per country, in the order GetAll enumerates them;
        // SetCurrentCountryData walks the same enumeration to map an option index back to a
        // country, so both rely on that order staying the same.
        this.Dropdown.ClearOptions();

        var datalist = CountryDataManager.Instance.GetAll();

        foreach (var item in datalist)
        {
            this.Dropdown.AddOptions(new System.Collections.Generic.List<string>() { item.Value.GetViewAreaCode() });
        }

        // No onValueChanged listener exists yet during Awake, so the first country is applied by
        // the direct call below rather than by this assignment.
        this.Dropdown.value = 0;
        SetCurrentCountryData(0);
    }

    /// <summary>
    /// 设置当前地区数据
    /// </summary>
    private void SetCurrentCountryData( int index)
    {
        // Walks the countries until position index. Example: index 2 makes the third country
        // current, caps the phone field at its phoneNumberLength, clears all inputs and dispatches
        // a tip built from text 50 with the country's name and "+" plus its areCode.
        this.TelInput.text = string.Empty;
        var datalist = CountryDataManager.Instance.GetAll();

        int i = 0;
        foreach (var item in datalist)
        {
            if (i == index)
            {
                CurrentCountData = item.Value;
                TelInput.characterLimit = item.Value.phoneNumberLength;
                RefreshUI();
                QCMessageManager.instance.Dispatch(QCTelRegistMediator.CHANGETEL_DROPDOWN_TIPS, TextDataManager.Instance.GetTextFormat(50, item.Value.GetName(), "+" + item.Value.areCode), null);
                return;
            }
            i++;
        }

        // Reached only when index is past the last country; no tip is dispatched and the phone
        // field keeps its previous character limit.
        CurrentCountData = null;
    }

    /// <summary>
    /// 开始倒计时
    /// </summary>
    public void StartCountDown()
    {
        // Arms a countdown ending 60 seconds from now and disables the button; the label text is
        // written later by Update, not here.
        this._totalSecond = 1;

        this._startCountDown = true;

        this._endTime = System.DateTime.Now.AddSeconds(60);

        this.GetCodeBtn.enabled = false;
    }

    private void Update()
    {
		if (_startCountDown && this.gameObject.activeSelf)
		{
			// Acts once per accumulated second. Example: 15 s after StartCountDown, Now minus
			// _endTime is -45 s, so the label shows 45 seconds; at 60 s or later the difference is
			// zero or positive and the next branch ends the countdown.
			_tickTime += Time.deltaTime;
			if (_tickTime >= 1f)
			{
				_timeSpan = System.DateTime.Now.Subtract(_endTime);

				_totalSecond = _timeSpan.TotalSeconds;

				// Deadline reached: stop ticking, re-enable the button and put text 106 back on
				// its label.
				if (_totalSecond >= 0)
				{
					_totalSecond = 0;

                    this._startCountDown = false;
                    this.GetCodeBtn.enabled = true;
                    this.GetCodeBtnText.text = TextDataManager.Instance.GetText(106) ;
                }
				else
				{
        			// Rounds the negative remainder before taking its absolute value, so -44.6 s
        			// is shown as 45; the number and the trailing phrase sit in separate color
        			// tags.
        			this.GetCodeBtnText.text = "<color=#FF5363>" + UnityUtilTools.SecondFormat((long)System.Math.Abs(System.Math.Round(_totalSecond)), true) + "</color><color=#999999>后重新获取</color>";
				}
				_tickTime = 0;
			}
		}
    }

    /// <summary>
    /// Each click handler below dispatches its mediator constant with a null body and an empty
    /// type, and the mediator turns it into a QCTelRegistCommand notification.
    /// </summary>
    private void OnUserAgreementBtnClick()
    {
        QCMessageManager.instance.Dispatch(QCTelRegistMediator.QCTELREGIST_USERAGREEMENTBTN_CLICK, null, string.Empty);
    }

    private void OnRegistBtnClick()
    {
        QCMessageManager.instance.Dispatch(QCTelRegistMediator.QCTELREGIST_ONREGIST_CLICK, null, string.Empty);
    }

    private void OnQQLoginBtnClick()
    {
        QCMessageManager.instance.Dispatch(QCTelRegistMediator.QCTELREGIST_ONQQLOGINBTN_CLICK, null, string.Empty);
    }

    private void OnSinaLoginBtnClick()
    {
        QCMessageManager.instance.Dispatch(QCTelRegistMediator.QCTELREGIST_ONSINALOGINBTN_CLICK, null, string.Empty);
    }

    private void OnWechatLoginBtnClick()
    {
        QCMessageManager.instance.Dispatch(QCTelRegistMediator.QCTELREGIST_ONWECHATLOGINBTN_CLICK, null, string.Empty);
    }

    private void OnEmailRegistBtnClick()
    {
        QCMessageManager.instance.Dispatch(QCTelRegistMediator.QCTELREGIST_ONEMAILREGISTBTN_CLICK, null, string.Empty);
    }

    private void OnGetCodeBtnClick()
    {
        QCMessageManager.instance.Dispatch(QCTelRegistMediator.QCTELREGIST_ONGETCODEBTN_CLICK, null, string.Empty);
    }

    private void OnBackBtnClick()
    {
        QCMessageManager.instance.Dispatch(QCTelRegistMediator.QCTELREGIST_ONBACKBTN_CLICK, null, string.Empty);
    }

    /// <summary>
    /// Init and SetData override UIViewBase members and do nothing; the page's setup happens in
    /// Awake and Start.
    /// </summary>
    public override void Init()
    {
    }

    public override void SetData(object data)
    {
    }
}
