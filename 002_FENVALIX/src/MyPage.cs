/*
 * Drives the personal-center page's UI. Awake binds buttons, texts and the avatar image by child
 * path, and Start attaches the click handlers. Each handler dispatches a named event through
 * QCMessageManager; MyMediator picks these up and mostly forwards them to MyCommand. RefrushUI
 * fills the header texts and avatar from user info, falling back to a placeholder for empty
 * values.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;

public class MyPage : UIViewBase
{
    public const string NAME = "My";

    public Text Name;//姓名
    public Button ScanBtn;//扫一扫
    public Image Avatar;//头像
    public Text HousingAddress;//房源地址
    public Text Address;//常驻地址

    public Button MyCollectionBtn;
    public Button MyOrderBtn;
    public Button MySettingBtn;
    public Button MyAssetsBtn;
    public Button MyQC4DBtn;
    public Button UserHelpBtn;
    public Button ServiceBtn;

    public Button ArrowBtn;
    public Button NavBtn;


    //下载APP
    public Button DownLoadAPPBtn;

    //大图logo
    public Button BigImageBtn;
    /// <summary>
    /// Inner image inside BigImage. Clicking it closes the big image, the same as clicking
    /// BigImageBtn.
    /// </summary>
    public Button ImageBtn;

    public void Awake()
    {

        // Each path must exist under this page's transform. Find returns null for a missing child,
        // and GetComponent is then called on that null.
        this.DownLoadAPPBtn = this.transform.Find("Center/DownLoadAPPBtn").GetComponent<Button>();

        this.BigImageBtn = this.transform.Find("BigImage").GetComponent<Button>();
        this.ImageBtn = this.transform.Find("BigImage/Image (1)/Image").GetComponent<Button>();

        this.ScanBtn = this.transform.Find("Top/ScanBtn").GetComponent<Button>();
        this.Avatar = this.transform.Find("Top/AvatarBackGround/Avatar").GetComponent<Image>();
        this.Name = this.transform.Find("Top/Name").GetComponent<Text>();
        this.ArrowBtn = this.transform.Find("Top/arrow").GetComponent<Button>();
        this.NavBtn = this.transform.Find("Top/Nav").GetComponent<Button>();
        this.Address = this.transform.Find("Top/Address").GetComponent<Text>();
        this.HousingAddress = this.transform.Find("Top/HousingAddress").GetComponent<Text>();
        this.MyCollectionBtn = this.transform.Find("Center/MyCollectionBtn").GetComponent<Button>();
        this.MyOrderBtn = this.transform.Find("Center/MyOrderBtn").GetComponent<Button>();
        this.MySettingBtn = this.transform.Find("Center/MySettingBtn").GetComponent<Button>();
        this.MyAssetsBtn = this.transform.Find("Center/MyAssetsBtn").GetComponent<Button>();
        this.MyQC4DBtn = this.transform.Find("Center/MyQC4DBtn").GetComponent<Button>();
        this.UserHelpBtn = this.transform.Find("Center/UserHelpBtn").GetComponent<Button>();
        this.ServiceBtn = this.transform.Find("Center/ServiceBtn").GetComponent<Button>();

    }
    public void Start()
    {
        // Listeners are added once in Start. Each null check skips a button that is not bound.
        if (ArrowBtn != null)
        {
            this.ArrowBtn.onClick.AddListener(this.OnArrowBtnClick);
        }



        if (MyCollectionBtn != null)
        {
            this.MyCollectionBtn.onClick.AddListener(this.OnMyCollectionBtnClick);
        }
        if (MyOrderBtn != null)
        {
            this.MyOrderBtn.onClick.AddListener(this.OnMyOrderBtnClick);
        }
        if (MySettingBtn != null)
        {
            this.MySettingBtn.onClick.AddListener(this.OnMySettingBtnClick);
        }
        if (MyAssetsBtn != null)
        {
            this.MyAssetsBtn.onClick.AddListener(this.OnMyAssetsBtnClick);
        }
        if (MyQC4DBtn != null)
        {
            this.MyQC4DBtn.onClick.AddListener(this.OnMyQC4DBtnClick);
        }
        if (UserHelpBtn != null)
        {
            this.UserHelpBtn.onClick.AddListener(this.OnUserHelpBtnClick);
        }
        if (ServiceBtn != null)
        {
            this.ServiceBtn.onClick.AddListener(this.OnServerBtnClick);
        }

        if (ScanBtn != null)
        {
            this.ScanBtn.onClick.AddListener(this.OnScanBtnClick);
        }
        if (NavBtn != null)
        {
            this.NavBtn.onClick.AddListener(this.OnNavBtnClick);
        }
        //大图
        if (BigImageBtn != null)
        {
            this.BigImageBtn.onClick.AddListener(this.OnBigImageBtnClick);
        }
        if (ImageBtn != null)
        {
            // Both the big image and its inner image dispatch the close event.
            this.ImageBtn.onClick.AddListener(this.OnBigImageBtnClick);
        }
        if (DownLoadAPPBtn != null)
        {
            // The download button dispatches the event that makes MyMediator show the big image.
            this.DownLoadAPPBtn.onClick.AddListener(this.OnDownLoadAPPBtnClick);
        }
    }
    /// <summary>
    /// Left empty; the header is filled through RefrushUI, which MyMediator calls on page entry.
    /// </summary>
    public override void Init()
    {

    }
    public void RefrushUI(GetAllUserInfoVO vo)
    {
        // Null user info leaves every field unchanged.
        if (vo == null) return;
        // Each text shows "not set" when its value is null or empty.
        if (!string.IsNullOrEmpty(vo.nickName))
            this.Name.text = vo.nickName;
        else
            this.Name.text = "未设置";

        if (!string.IsNullOrEmpty(vo.addr))
            this.Address.text = vo.addr;
        else
            this.Address.text = "未设置"; 

        if(!string.IsNullOrEmpty(vo.villageName))
        HousingAddress.text = vo.villageName;
        else
            this.HousingAddress.text = "未设置";

        // With an empty avatar string no load is requested, so the current sprite stays.
        if (!string.IsNullOrEmpty(vo.avatar))
        {
            QCResourceManager.Instance.SetSprite(vo.avatar, this.Avatar, false);
        }

    }
    public override void SetData(object data)
    {

    }
    /// <summary>
    /// Highlights the My tab in the navigation bar and takes scan results while this page is
    /// active; OnDisable undoes both.
    /// </summary>
    void OnEnable()
    {
        // OnScanigResult re-dispatches the raw scan text as SCANING_RESULT, which MyMediator hands
        // to MyCommand for the friend request.
        SDKManager.Instance.backScaningResult += OnScanigResult;
        ShowNagationVO vo = new ShowNagationVO((true), NagationTab.MyTab);
        // The arguments are event name, body and type, matching how the click handlers below
        // dispatch MyMediator's events.
        QCMessageManager.instance.Dispatch("NagationCommand", vo, "NagationMediatorchange_data");
    }
    void OnDisable()
    {
        SDKManager.Instance.backScaningResult -= OnScanigResult;
        ShowNagationVO vo = new ShowNagationVO((false), NagationTab.MyTab);
        QCMessageManager.instance.Dispatch("NagationCommand", vo, "NagationMediatorchange_data");
    }
    void OnDownLoadAPPBtnClick()
    {
        // Every handler passes an empty Type, because MyMediator switches only on the event name.
        QCMessageManager.instance.Dispatch(MyMediator.MY_DOWNLOADAPP_EVENT, null, string.Empty);
    }
    void OnBigImageBtnClick()
    {
        QCMessageManager.instance.Dispatch(MyMediator.MY_CLOSEDOWNLOADAPP_EVENT, null, string.Empty);
    }
    void OnScanigResult(string result)
    {
        // The scan string becomes the notification body.
        QCMessageManager.instance.Dispatch(MyMediator.SCANING_RESULT, result, string.Empty);
    }
    void OnNavBtnClick()
    {
        QCMessageManager.instance.Dispatch(MyMediator.MY_NAVBTN_CLICK, null, string.Empty);
    }
    void OnScanBtnClick()
    {
        QCMessageManager.instance.Dispatch(MyMediator.MY_SCANBTN_CLICK, null, string.Empty);
    }
    void OnServerBtnClick()
    {
        QCMessageManager.instance.Dispatch(MyMediator.MY_SERVICEBTN_CLICK, null, string.Empty);
    }
    void OnUserHelpBtnClick()
    {
        QCMessageManager.instance.Dispatch(MyMediator.MY_USERHELPBTN_CLICK, null, string.Empty);
    }
    void OnMyQC4DBtnClick()
    {
        QCMessageManager.instance.Dispatch(MyMediator.MY_MYQC4DBTN_CLICK, null, string.Empty);
    }
    void OnMyAssetsBtnClick()
    {
        QCMessageManager.instance.Dispatch(MyMediator.MY_MYASSETSBTN_CLICK, null, string.Empty);
    }
    void OnMySettingBtnClick()
    {
        QCMessageManager.instance.Dispatch(MyMediator.MY_MYSETTINGBTN_CLICK, null, string.Empty);
    }
    void OnMyOrderBtnClick()
    {
        QCMessageManager.instance.Dispatch(MyMediator.MY_MYORDERBTN_CLICK, null, string.Empty);
    }
    void OnMyCollectionBtnClick()
    {
        QCMessageManager.instance.Dispatch(MyMediator.MY_MYCOLLECTIONBTN_CLICK, null, string.Empty);
    }
    void OnArrowBtnClick()
    {
        QCMessageManager.instance.Dispatch(MyMediator.MY_ARROWBTN_CLICK, null, string.Empty);
    }
   
}
