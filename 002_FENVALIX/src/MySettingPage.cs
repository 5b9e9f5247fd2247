/*
 * Binds the settings screen's eight buttons to app-wide messages. Awake locates each button by its
 * path under Top or Center. Start attaches a handler to each button that was found. Each handler
 * dispatches the matching MySettingMediator constant with no body and an empty type. The page
 * holds no data, so Init and SetData do nothing.
 */
using RALNOZA.Core.Manager;
using UnityEngine;
using UnityEngine.UI;


public class MySettingPage : UIViewBase
{
    // Cannonical name of the Page
    public const string NAME = "MySetting";

    public Button BackBtn;
    public Button UserSettingBtn;
    public Button MyHomeSettingBtn;
    public Button SystemSettingBtn;
    public Button PrivacySettingBtn;
    public Button CommonSettingBtn;
    public Button AboutBtn;
    public Button ExitBtn;


    public MySettingPage() { }

    public void Awake()
    {
        // Each path is relative to this page's transform and must match the prefab's hierarchy.
        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        UserSettingBtn = transform.Find("Center/UserSettingBtn").GetComponent<Button>();
        MyHomeSettingBtn = transform.Find("Center/MyHomeSettingBtn").GetComponent<Button>();
        SystemSettingBtn = transform.Find("Center/SystemSettingBtn").GetComponent<Button>();
        PrivacySettingBtn = transform.Find("Center/PrivacySettingBtn").GetComponent<Button>();
        CommonSettingBtn = transform.Find("Center/CommonSettingBtn").GetComponent<Button>();
        AboutBtn = transform.Find("Center/AboutBtn").GetComponent<Button>();
        ExitBtn= transform.Find("Center/ExitBtn").GetComponent<Button>();
    }

    /// <summary>
    /// Listeners are added in Start, after Awake has filled the fields, and each is guarded so a
    /// null button is skipped.
    /// </summary>
    public void Start()
    {
        if (this.BackBtn != null)
        {
            this.BackBtn.onClick.AddListener(OnBackBtnClick);
        }
        if (UserSettingBtn != null)
        {
            UserSettingBtn.onClick.AddListener(OnUserSettingBtnClick);
        }
        if (MyHomeSettingBtn != null)
        {
            MyHomeSettingBtn.onClick.AddListener(OnMyHomeSettingBtnClick);
        }
        if(SystemSettingBtn!=null)
        {
            SystemSettingBtn.onClick.AddListener(OnSystemSettingBtnClick);
        }
        if(PrivacySettingBtn != null)
        {
            PrivacySettingBtn.onClick.AddListener(OnPrivacySettingBtnClick);
        }
        // This uses Unity's implicit bool test, which is also false for a destroyed object,
        // instead of the explicit null check used for the other buttons.
        if(CommonSettingBtn)
        {
            CommonSettingBtn.onClick.AddListener(OnCommonSettingBtnClick);
        }
        if(AboutBtn!=null)
        {
            AboutBtn.onClick.AddListener(OnAboutBtnClick);
        }
        if(ExitBtn!=null)
        {
            ExitBtn.onClick.AddListener(OnExitBtnClick);
        }
    }
    private void OnExitBtnClick()
    {
        // The type is left empty because MySettingMediator chooses its action by notification
        // name, not type.
        QCMessageManager.instance.Dispatch(MySettingMediator.MYSETTING_EXITBTN, null, string.Empty);
    }
    private void OnAboutBtnClick()
    {
        QCMessageManager.instance.Dispatch(MySettingMediator.MYSETTING_ABOUTBTN_CLICK, null, string.Empty);
    }
    private void OnCommonSettingBtnClick()
    {
        QCMessageManager.instance.Dispatch(MySettingMediator.MYSETTING_COMMONSETTING_CLICK, null, string.Empty);
    }
    private void OnPrivacySettingBtnClick()
    {
        QCMessageManager.instance.Dispatch(MySettingMediator.MYSETTING_PRIVACYSETTING_CLICK, null, string.Empty);
    }
    private void OnSystemSettingBtnClick()
    {
        QCMessageManager.instance.Dispatch(MySettingMediator.MYSETTING_SYSTEMSETTING_CLICK, null, string.Empty);
    }
    private void OnMyHomeSettingBtnClick()
    {
        QCMessageManager.instance.Dispatch(MySettingMediator.MYSETTING_MYHOMESETTING_CLICK, null, string.Empty);
    }
    private void OnUserSettingBtnClick()
    {
        QCMessageManager.instance.Dispatch(MySettingMediator.MYSETTING_USERSETTING_CLICK, null, string.Empty);
    }
    private void OnBackBtnClick()
    {
        QCMessageManager.instance.Dispatch(MySettingMediator.MYSETTING_BACKBTN_CLICK, null, string.Empty);
    }
    /// <summary>
    /// Entering the page needs no setup, and any data passed in is ignored.
    /// </summary>
    public override void Init()
    {
    }
    public override void SetData(object data)
    {
    }
}
