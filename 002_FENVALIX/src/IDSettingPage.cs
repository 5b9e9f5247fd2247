/*
 * Builds the account-settings screen from its child objects and turns each button click into a
 * message dispatch. Awake resolves the buttons, labels and images by path under this transform,
 * and Start wires the six click handlers. RefrushUI then switches the phone and email rows between
 * a bound layout (value and edit button shown, row click cleared) and an unbound layout (row click
 * restored, edit button hidden). SetUIData fills in the shown values separately.
 */
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using RALNOZA.Core.Manager;

public class IDSettingPage : UIViewBase
{
    public new const string NAME = "IDSetting";
    public Button BackBtn;
    public Button IDandSafeBtn;
    public Button FixTelBtn;
    public Button FixEmailBtn;
    public Button BindTelBtn;
    public Button BindEmailBtn;
    public Text BindTelText;
    public Text BindEmailText;
    public Image BindTelImage;
    public Image BindEmailImage;
    public Text TelNumText;
    public Text EmailText;
    public IDSettingPage()
    {

    }
    /// <summary>
    /// Unity runs Awake once before Start, so the fields are set before Start adds listeners.
    /// transform.Find returns null for a missing path and GetComponent on it then throws, so these
    /// paths must match the hierarchy; the fix buttons and labels sit inside the two bind rows.
    /// </summary>
    public void Awake()
    {
        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        IDandSafeBtn = transform.Find("Center/IDandSafeBtn").GetComponent<Button>();
        FixTelBtn = transform.Find("Center/BindTelBtn/FixTelBtn").GetComponent<Button>();
        FixEmailBtn = transform.Find("Center/BindEmailBtn/FixEmailBtn").GetComponent<Button>();
        BindTelBtn = transform.Find("Center/BindTelBtn").GetComponent<Button>();
        BindEmailBtn = transform.Find("Center/BindEmailBtn").GetComponent<Button>();
        BindTelText = transform.Find("Center/BindTelBtn/BindTelText").GetComponent<Text>();
        BindEmailText = transform.Find("Center/BindEmailBtn/BindEmailText").GetComponent<Text>();
        TelNumText = transform.Find("Center/BindTelBtn/TelNumText").GetComponent<Text>();
        EmailText = transform.Find("Center/BindEmailBtn/EmailText").GetComponent<Text>();
        BindTelImage = transform.Find("Center/BindTelBtn/BindTelImage").GetComponent<Image>();
        BindEmailImage = transform.Find("Center/BindEmailBtn/BindEmailImage").GetComponent<Image>();
    }

    /// <summary>
    /// BindAll applies both bound layouts; every other case touches one row only, e.g. NoBindTel
    /// changes the phone widgets and leaves the email row as it was. A value with no case changes
    /// nothing.
    /// </summary>
    public void RefrushUI(IsBindTelOrEmail type)
    {
        switch (type)
        {
            case IsBindTelOrEmail.BindTel:
                BindTel();
                break;
            case IsBindTelOrEmail.BindEmail:
                BindEmail();
                break;
            case IsBindTelOrEmail.NoBindEmial:
                NoSettingEmail();
                break;
            case IsBindTelOrEmail.NoBindTel:
                NoSettingTel();
                break;
            case IsBindTelOrEmail.BindAll:
                BindTel();
                BindEmail();
                break;
        }
    }

    /// <summary>
    /// Start may already have added this same listener, so any existing copy is removed first and
    /// one click dispatches the event once.
    /// </summary>
    public void NoSettingTel()
    {
        TelNumText.gameObject.SetActive(false);
        FixTelBtn.gameObject.SetActive(false);
        BindTelBtn.onClick.RemoveListener(OnBindTelBtnClick);
        BindTelBtn.onClick.AddListener(OnBindTelBtnClick);
        BindTelText.text = "未绑定手机号";
    }

    /// <summary>
    /// Removing before adding keeps a single OnBindEmailBtnClick on the row whatever added it
    /// before; the email text and edit button stay hidden until BindEmail runs.
    /// </summary>
    public void NoSettingEmail()
    {
        EmailText.gameObject.SetActive(false);
        BindEmailBtn.onClick.RemoveListener(OnBindEmailBtnClick);
        BindEmailBtn.onClick.AddListener(OnBindEmailBtnClick);
        FixEmailBtn.gameObject.SetActive(false);
        BindEmailText.text = "未绑定邮箱";
    }

    /// <summary>
    /// RemoveAllListeners drops the runtime listeners, including OnBindTelBtnClick, so a bound row
    /// no longer dispatches the bind event and changes go through FixTelBtn. Start adds that
    /// listener unconditionally, so the row stays without it only if this runs after Start.
    /// BindEmail does the same for the email row.
    /// </summary>
    public void BindTel()
    {
        TelNumText.gameObject.SetActive(true);
        FixTelBtn.gameObject.SetActive(true);
        BindTelBtn.onClick.RemoveAllListeners();
        BindTelImage.gameObject.SetActive(false);
        BindTelText.text = "手机号";
    }

    public void BindEmail()
    {
        EmailText.gameObject.SetActive(true);
        FixEmailBtn.gameObject.SetActive(true);
        BindEmailBtn.onClick.RemoveAllListeners();
        BindEmailImage.gameObject.SetActive(false);
        BindEmailText.text = "邮箱";
    }

    /// <summary>
    /// Start already adds this listener, so any existing copy is removed before it is added again.
    /// </summary>
    public void OpenIDandSafeBtn()
    {
        IDandSafeBtn.onClick.RemoveListener(OnIDandSafeBtnClick);
        IDandSafeBtn.onClick.AddListener(OnIDandSafeBtnClick);
    }

    /// <summary>
    /// Null or empty values leave the current text untouched, so SetUIData("123") changes
    /// TelNumText only. This sets text alone; whether the labels are visible is decided by
    /// RefrushUI.
    /// </summary>
    public void SetUIData(string tel = null, string email = null)
    {
        if (!string.IsNullOrEmpty(tel))
        {
            TelNumText.text = tel;
        }
        if (!string.IsNullOrEmpty(email))
        {
            EmailText.text = email;
        }
    }


    public void Start()
    {
        if (BackBtn != null)
            BackBtn.onClick.AddListener(OnBackBtnClick);
        if (IDandSafeBtn != null)
            IDandSafeBtn.onClick.AddListener(OnIDandSafeBtnClick);
        if (BindTelBtn != null)
            BindTelBtn.onClick.AddListener(OnBindTelBtnClick);
        if (BindEmailBtn != null)
            BindEmailBtn.onClick.AddListener(OnBindEmailBtnClick);
        if (FixTelBtn != null)
            FixTelBtn.onClick.AddListener(OnFixTelBtnClick);
        if (FixEmailBtn != null)
            FixEmailBtn.onClick.AddListener(OnFixEmailBtnClick);
    }

    /// <summary>
    /// Each of the six handlers only dispatches its button's IDSettingMediator constant through
    /// QCMessageManager and changes nothing on the screen itself.
    /// </summary>
    private void OnFixEmailBtnClick()
    {
        QCMessageManager.instance.Dispatch(IDSettingMediator.IDSETTING_FIXEMAILBTN_CLICK);
    }

    private void OnFixTelBtnClick()
    {
        QCMessageManager.instance.Dispatch(IDSettingMediator.IDSETTING_FIXTELBTN_CLICK);
    }

    private void OnBindEmailBtnClick()
    {
        QCMessageManager.instance.Dispatch(IDSettingMediator.IDSETTING_BINDEMAILBTN_CLICK);
    }

    private void OnBindTelBtnClick()
    {
        QCMessageManager.instance.Dispatch(IDSettingMediator.IDSETTING_BINDTELBTN_CLICK);
    }

    private void OnIDandSafeBtnClick()
    {
        QCMessageManager.instance.Dispatch(IDSettingMediator.IDSETTING_IDANDSAFEBTN_CLICK);
    }

    private void OnBackBtnClick()
    {
        QCMessageManager.instance.Dispatch(IDSettingMediator.IDSETTING_BACKBTN_CLICK);
    }
    /// <summary>
    /// Init and SetData are empty overrides; the screen is filled through RefrushUI and SetUIData.
    /// </summary>
    public override void Init()
    {
    }

    public override void SetData(object data)
    {
    }
}
