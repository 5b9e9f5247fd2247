/*
 * Drives an account-and-security screen with four panels: change bound phone, change bound email,
 * change login password and change payment password. Awake looks up the widgets by hierarchy path
 * and Start wires their events, and most clicks only dispatch a named event through
 * QCMessageManager, leaving the work to whoever listens for it. The listener then calls back into
 * the public methods: ShowPage shows one panel, ReshTab restyles the navigation buttons,
 * RefreshData fills in account details, and TextChange starts a 60-second resend countdown on a
 * code button. CurrenTab is the one piece of state carried between calls, and it records which nav
 * button is highlighted.
 */
using UnityEngine;
using UnityEngine.UI;

public class AccountsAndSecurityPage: UIViewBase
{
    public const string NAME = "AccountsAndSecurity";
    public Button BackBtn;
    public Button FixBindTelBtn;
    public Button FixBindEmailBtn;
    public Button FixLoginPasswordBtn;
    public Button FixPayPasswordBtn;

    public Image FixBindTel;
    public Image FixBindEmail;
    public Image FixBindEmail2;
    public Image FixLoginPassword;
    public Image FixPayPassword;

    /// <summary>
    /// Nav tab currently highlighted; ReshTab relies on it still holding the old tab when it
    /// un-highlights the previous button, before it stores the new one.
    /// </summary>
    private AccountsAndSecurityTab CurrenTab;
    #region 修改绑定手机
    public Text BindTelNum;
    public Text BindTelVerificationBtnText;
    public Button BindTelVerificationBtn;
    #endregion
    #region 修改绑定邮箱
    public Text EmailNum;
    public InputField NewEmailInput;
    public Button FixBindEmailNextBtn;
    public InputField NewEmailVerificationCodeInput;
    public Button GetNewEmailVerificationBtn;
    public Text GetNewEmailVerificationText;
    public Text RemainText;
    #endregion
    #region 更改登陆密码
    public Text FixLoginPasswordteltext;
    public InputField VerificationInput;
    public Button GetVerificationBtn;
    public Text GetVerificationText;
    public InputField NewPasswordInput;

    public Button OKFixLoginPasswordBtn;
    public Toggle CanSeeBtn;
    #endregion
    #region 更改交易密码
    public Text FixPayPasswordTelText;
    public InputField FixPayPasswordVerificationCodeInput;
    public InputField FixPayPasswordNewPasswordInput;
    public Button FixPayPasswordGetCodeBtn;
    public Text FixPayPasswordGetCodeText;
    public Button FixPayPasswordOKBtn;
    public Toggle CanSeeBtn2;

    #endregion
    
    /// <summary>
    /// Binds widgets by path under this transform. Find returns null for a missing path, and
    /// calling GetComponent on that throws, so a renamed node in the prefab stops Awake at that
    /// line and leaves the later fields unset.
    /// </summary>
    public void Awake()
    {
        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        FixBindTelBtn = transform.Find("Center/Nav/FixBindTelBtn").GetComponent<Button>();
        FixBindEmailBtn = transform.Find("Center/Nav/FixBindEmailBtn").GetComponent<Button>();
        FixLoginPasswordBtn = transform.Find("Center/Nav/FixLoginPasswordBtn").GetComponent<Button>();
        FixPayPasswordBtn = transform.Find("Center/Nav/FixPayPasswordBtn").GetComponent<Button>();
        FixBindTel = transform.Find("Center/FixBindTel").GetComponent<Image>();
        FixBindEmail = transform.Find("Center/FixBindEmail").GetComponent<Image>();
        FixLoginPassword = transform.Find("Center/FixLoginPassword").GetComponent<Image>();
        FixPayPassword = transform.Find("Center/FixPayPassword").GetComponent<Image>();
        BindTelNum = transform.Find("Center/FixBindTel/BindTelNum").GetComponent<Text>();
        BindTelVerificationBtnText = transform.Find("Center/FixBindTel/BindTelVerificationBtn/Text").GetComponent<Text>();
        BindTelVerificationBtn = transform.Find("Center/FixBindTel/BindTelVerificationBtn").GetComponent<Button>();
        EmailNum = transform.Find("Center/FixBindEmail/TelNum").GetComponent<Text>();
        NewEmailInput = transform.Find("Center/FixBindEmail/Email/NewEmailInput").GetComponent<InputField>();
        FixBindEmailNextBtn = transform.Find("Center/FixBindEmail/NextBtn").GetComponent<Button>();
        NewEmailVerificationCodeInput = transform.Find("Center/FixBindEmail/Verification/NewEmailVerificationInput").GetComponent<InputField>();
        GetNewEmailVerificationBtn = transform.Find("Center/FixBindEmail/Verification/GetCodeBtn").GetComponent<Button>();
        GetNewEmailVerificationText = transform.Find("Center/FixBindEmail/Verification/GetCodeBtn").GetComponent<Text>();
        RemainText = transform.Find("Center/FixBindEmail/RemainText").GetComponent<Text>();
        FixLoginPasswordteltext = transform.Find("Center/FixLoginPassword/Image/Text").GetComponent<Text>();
        VerificationInput = transform.Find("Center/FixLoginPassword/VerificationCode/InputField").GetComponent<InputField>();
        GetVerificationBtn = transform.Find("Center/FixLoginPassword/VerificationCode/GetVerificationCode").GetComponent<Button>();
        GetVerificationText = transform.Find("Center/FixLoginPassword/VerificationCode/GetVerificationCode").GetComponent<Text>();
        NewPasswordInput = transform.Find("Center/FixLoginPassword/NewPassword/InputField").GetComponent<InputField>();
        OKFixLoginPasswordBtn = transform.Find("Center/FixLoginPassword/OKBtn").GetComponent<Button>();
        CanSeeBtn = transform.Find("Center/FixLoginPassword/NewPassword/CanSeeBtn").GetComponent<Toggle>();
        FixPayPasswordTelText = transform.Find("Center/FixPayPassword/Image/Text").GetComponent<Text>();
        FixPayPasswordVerificationCodeInput = transform.Find("Center/FixPayPassword/VerificationCode/InputField").GetComponent<InputField>();
        FixPayPasswordNewPasswordInput = transform.Find("Center/FixPayPassword/NewPassword/InputField").GetComponent<InputField>();
        FixPayPasswordGetCodeBtn = transform.Find("Center/FixPayPassword/VerificationCode/GetCodeBtn").GetComponent<Button>();
        FixPayPasswordGetCodeText = transform.Find("Center/FixPayPassword/VerificationCode/GetCodeBtn").GetComponent<Text>();
        FixPayPasswordOKBtn = transform.Find("Center/FixPayPassword/OKBtn").GetComponent<Button>();
        CanSeeBtn2 = transform.Find("Center/FixPayPassword/NewPassword/CanSeeBtn").GetComponent<Toggle>();
    }

    /// <summary>
    /// Runs after Awake, so the fields are already filled in, and each listener is added only when
    /// its field is non-null. The two toggles use onValueChanged and pass the new on/off state to
    /// their handlers.
    /// </summary>
    public void Start()
    {
        if (BackBtn != null)
        {
            BackBtn.onClick.AddListener(OnBackBtnClick);
        }
        if (FixBindTelBtn != null)
        {
            FixBindTelBtn.onClick.AddListener(OnFixBindTelBtnClick);
        }
        if (FixBindEmailBtn != null)
        {
            FixBindEmailBtn.onClick.AddListener(OnFixBindEmailBtnClick);
        }
        if (FixLoginPasswordBtn != null)
        {
            FixLoginPasswordBtn.onClick.AddListener(OnFixLoginPasswordBtnClick);
        }
        if (FixPayPasswordBtn != null)
        {
            FixPayPasswordBtn.onClick.AddListener(OnFixPayPasswordBtnClick);
        }
        if (BindTelVerificationBtn != null)
        {
            BindTelVerificationBtn.onClick.AddListener(OnTelVerificationBtnClick);
        }
        if (FixBindEmailNextBtn != null)
        {
            FixBindEmailNextBtn.onClick.AddListener(OnFixBindEmailNextBtnClick);
        }
        if (GetVerificationBtn != null)
        {
            GetVerificationBtn.onClick.AddListener(OnGetVerificationBtnClick);
        }
        if (OKFixLoginPasswordBtn != null)
        {
            OKFixLoginPasswordBtn.onClick.AddListener(OnOKFixLoginPasswordBtnClick);
        }
        if (CanSeeBtn != null)
        {
            CanSeeBtn.onValueChanged.AddListener(OnCanSeeBtnClick);
        }
        if (FixPayPasswordGetCodeBtn != null)
        {
            FixPayPasswordGetCodeBtn.onClick.AddListener(OnFixPayPasswordGetCodeBtnClick);
        }
        if (FixPayPasswordOKBtn != null)
        {
            FixPayPasswordOKBtn.onClick.AddListener(OnFixPayPasswordOKBtnClick);
        }
        if (CanSeeBtn2 != null)
        {
            CanSeeBtn2.onValueChanged.AddListener(OnCanSeeBtn2Click);
        }
        if (GetNewEmailVerificationBtn != null)
        {
            GetNewEmailVerificationBtn.onClick.AddListener(OnGetNewEmailVerificationBtnClick);
        }
    }
    /// <summary>
    /// Each click handler below sends a fixed event name with a null body and an empty type. The
    /// page does nothing else with the click itself.
    /// </summary>
    private void OnTelVerificationBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("accountsandsecurity_telverificationbtn_click", null, string.Empty);
    }

    /// <summary>
    /// These four nav button event names are the exact strings ReshTab matches, so handing the
    /// received event name back to ReshTab highlights the clicked button.
    /// </summary>
    private void OnFixPayPasswordBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("accountsandsecurity_fixpaypasswordbtn_click", null, string.Empty);
    }

    private void OnFixLoginPasswordBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("accountsandsecurity_fixloginpasswordbtn_click", null, string.Empty);
    }

    private void OnFixBindEmailBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("accountsandsecurity_fixbindemailbtn_click", null, string.Empty);
    }

    private void OnFixBindTelBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("accountsandsecurity_fixbindtelbtn_click", null, string.Empty);
    }

    private void OnBackBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("accountsandsecurity_backbtn_click", null, string.Empty);
    }

    private void OnFixBindEmailNextBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("accountsandsecurity_fixbindemailnextbtn_click", null, string.Empty);
    }

    private void OnOKFixLoginPasswordBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("accountsandsecurity_fixloginpasswordokbtn_click", null, string.Empty);
    }

    private void OnGetVerificationBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("accountsandsecurity_fixloginpasswordgetcodebtn_click", null, string.Empty);
    }

    private void OnFixPayPasswordOKBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("accountsandsecurity_fixpaypasswordokbtn_click", null, string.Empty);
    }

    private void OnFixPayPasswordGetCodeBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("accountsandsecurity_fixpaypasswordgetcodebtn_click", null, string.Empty);
    }

    /// <summary>
    /// With the toggle on, the pay-password field masks its text, and with it off the field shows
    /// plain text. Select then gives the field focus again.
    /// </summary>
    private void OnCanSeeBtn2Click(bool arg0)
    {
        FixPayPasswordNewPasswordInput.contentType = arg0 ? InputField.ContentType.Password : InputField.ContentType.Standard;
        FixPayPasswordNewPasswordInput.Select();
    }

    /// <summary>
    /// Here the mapping runs the other way: toggle on shows the login password as plain text, and
    /// toggle off masks it. The field is then selected again.
    /// </summary>
    private void OnCanSeeBtnClick(bool arg0)
    {
        NewPasswordInput.contentType =  arg0 ? InputField.ContentType.Standard : InputField.ContentType.Password;
        NewPasswordInput.Select();
    }
    private void OnGetNewEmailVerificationBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("accountsandsecurity_getnewemailverificationbtn_click", null, string.Empty);
    }
    /// <summary>
    /// Maps 0 to bind phone, 1 to bind email, 2 to login password and 3 to pay password. CloseAll
    /// runs first so only the chosen panel stays active. Any other number returns without touching
    /// the panels, so ShowPage(4) leaves whatever panel was visible.
    /// </summary>
    public void ShowPage(int num)
    {
        switch (num)
        {
            case 0:
                CloseAll();
                FixBindTel.gameObject.SetActive(true);
                break;
            case 1:
                CloseAll();
                FixBindEmail.gameObject.SetActive(true);
                break;
            case 2:
                CloseAll();
                FixLoginPassword.gameObject.SetActive(true);
                break;
            case 3:
                CloseAll();
                FixPayPassword.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Also usable on its own to leave no panel visible. ShowPage calls it before enabling its one
    /// panel.
    /// </summary>
    public void CloseAll()
    {
        FixBindTel.gameObject.SetActive(false);
        FixBindEmail.gameObject.SetActive(false);
        FixLoginPassword.gameObject.SetActive(false);
        FixPayPassword.gameObject.SetActive(false);
    }
    /// <summary>
    /// Expects the event name from a nav button click. RestOriginal(false) runs while CurrenTab
    /// still holds the old tab, which puts that button back to its plain style; only then is
    /// CurrenTab replaced and the new button highlighted. Example: with the email tab selected, the
    /// phone-tab event returns the email button to 24pt and lights the phone button at 28pt. An
    /// unrecognised name un-highlights the old button and leaves CurrenTab unchanged, so no button
    /// looks selected.
    /// </summary>
    public void ReshTab(string name)
    {
        RestOriginal(false);
        
        switch (name)
        {
            case "accountsandsecurity_fixbindemailbtn_click":
                CurrenTab = AccountsAndSecurityTab.FIXBINDEMAIL;
                RestOriginal(true);
                break;
            case "accountsandsecurity_fixbindtelbtn_click":
                CurrenTab = AccountsAndSecurityTab.FIXBINDTEL;
                RestOriginal(true);
                break;
            case "accountsandsecurity_fixloginpasswordbtn_click":
                CurrenTab = AccountsAndSecurityTab.FIXLOGINPASSWORD;
                RestOriginal(true);
                break;
            case "accountsandsecurity_fixpaypasswordbtn_click":
                CurrenTab = AccountsAndSecurityTab.FIXPAYPASSWORD;
                RestOriginal(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Restyles only the nav button for CurrenTab. Each nav button must have a Text as child 0 and
    /// an indicator object as child 1. Show true sets 28pt, the first colour and activates the
    /// indicator, while false sets 24pt, the second colour and hides it.
    /// </summary>
    private void RestOriginal(bool Show)
    {
        switch (CurrenTab)
        {
            case AccountsAndSecurityTab.FIXBINDEMAIL:
                if (Show)
                {
                    FixBindEmailBtn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    // Color takes floats from 0 to 1, so components written on a 0–255 scale are
                    // divided by 255. For example 128 becomes about 0.502, and alpha 255 becomes
                    // 1.
                    FixBindEmailBtn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128, 131, 255) / 255;
                    FixBindEmailBtn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    FixBindEmailBtn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    FixBindEmailBtn.transform.GetChild(0).GetComponent<Text>().color = new Color(101, 130, 127, 255) / 255;
                    FixBindEmailBtn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            case AccountsAndSecurityTab.FIXBINDTEL:
                if (Show)
                {
                    FixBindTelBtn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    FixBindTelBtn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128, 131, 255) / 255;
                    FixBindTelBtn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    FixBindTelBtn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    FixBindTelBtn.transform.GetChild(0).GetComponent<Text>().color = new Color(101, 130, 127, 255) / 255;
                    FixBindTelBtn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            case AccountsAndSecurityTab.FIXLOGINPASSWORD:
                if (Show)
                {
                    FixLoginPasswordBtn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    FixLoginPasswordBtn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128, 131, 255) / 255;
                    FixLoginPasswordBtn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    FixLoginPasswordBtn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    FixLoginPasswordBtn.transform.GetChild(0).GetComponent<Text>().color = new Color(101, 130, 127, 255) / 255;
                    FixLoginPasswordBtn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            case AccountsAndSecurityTab.FIXPAYPASSWORD:
                if (Show)
                {
                    FixPayPasswordBtn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    FixPayPasswordBtn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128, 131, 255) / 255;
                    FixPayPasswordBtn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    FixPayPasswordBtn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    FixPayPasswordBtn.transform.GetChild(0).GetComponent<Text>().color = new Color(101, 130, 127, 255) / 255;
                    FixPayPasswordBtn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Clears all six inputs on every call, so no earlier entry survives a refresh. The email and
    /// phone labels change only when the new value is non-empty; otherwise they keep the text from
    /// before.
    /// </summary>
    public void RefreshData(GetAllUserInfoVO vo)
    {
        NewEmailInput.text = string.Empty;
        NewEmailVerificationCodeInput.text = string.Empty;
        FixPayPasswordNewPasswordInput.text = string.Empty;
        FixPayPasswordVerificationCodeInput.text = string.Empty;
        VerificationInput.text = string.Empty;
        NewPasswordInput.text = string.Empty;
        if (!string.IsNullOrEmpty(vo.email))
        {
            EmailNum.text = vo.email;
        }
        if (!string.IsNullOrEmpty(vo.mobile))
        {
            string tempNum = vo.mobile;
            // Keeps the first three characters and everything from index 8 on, with five asterisks
            // between them: "12345678901" becomes "123*****901". A mobile shorter than 8
            // characters makes Substring(8) throw.
            tempNum = tempNum.Substring(0, 3) + "*****" + tempNum.Substring(8);
            BindTelNum.text = tempNum;
            // The same masked number goes into the phone panel's button text and into the notice
            // texts of both password panels.
            BindTelVerificationBtnText.text = "通过" + tempNum + "手机认证";
            FixLoginPasswordteltext.text = "短信验证码已发到绑定手机" +  tempNum;
            FixPayPasswordTelText.text = "短信验证码已发到绑定手机" + tempNum;
        }
    }

    /// <summary>
    /// Chooses which code button starts its countdown: "1" is login password, "2" is pay password
    /// and "3" is new email; any other string does nothing. The button is disabled first, and
    /// Complete re-enables it when the 60 seconds run out.
    /// </summary>
    public void TextChange(string str)
    {
        switch (str)
        {
            case "1":
                GetVerificationBtn.interactable = false;
                TimeStart(GetVerificationText, 60, GetVerificationBtn);
                break;
            case "2":
                FixPayPasswordGetCodeBtn.interactable = false;
                TimeStart(FixPayPasswordGetCodeText, 60, FixPayPasswordGetCodeBtn);
                break;
            case "3":
                GetNewEmailVerificationBtn.interactable = false;
                TimeStart(GetNewEmailVerificationText, 60, GetNewEmailVerificationBtn);
                break;
        }
    }

    /// <summary>
    /// Counts down with a DOTween tween over a local float. The getter and setter closures let
    /// DOTween move temp from span down to 0, linearly, over span seconds. Each update shows the
    /// truncated value, so with span 60, after 0.4 seconds temp is 59.6 and the label reads 59.
    /// OnComplete then restores the label and the button.
    /// </summary>
    private void TimeStart(Text text, float span, Button btn)
    {
        float temp = span;
        DG.Tweening.Tween dgt = DG.Tweening.DOTween.To(() =>
            {
                return temp;
            }, x =>
            {
                temp = x;
            }, 0, span)
            .SetEase(DG.Tweening.Ease.Linear)
            .OnUpdate(() =>
            {
                ReshTime(text, (int)temp);
            })
            .OnComplete(() =>
            {
                Complete(text,btn);
            });
    }

    /// <summary>
    /// The null check also covers a destroyed Text, because Unity objects compare equal to null
    /// once destroyed, so the tween can keep running without throwing.
    /// </summary>
    private void ReshTime(Text text, int number)
    {
        if (text != null)
        {
            text.text = number.ToString() + "秒后重发";
        }
    }

    /// <summary>
    /// Runs once when the tween ends. It resets the label to the default prompt and makes the
    /// button clickable again, so another code can be requested.
    /// </summary>
    private void Complete(Text text, Button btn)
    {
        if (text != null)
        {
            text.text = "获取验证码";
        }
        if (btn != null)
        {
            btn.interactable = true;
        }
    }

    /// <summary>
    /// Both overrides are empty; the page does its setup in Awake and Start.
    /// </summary>
    public override void Init()
    {
        
    }

    public override void SetData(object data)
    {
        
    }
}
