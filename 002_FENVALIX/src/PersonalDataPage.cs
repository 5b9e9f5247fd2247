using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;

/// <summary>
/// Personal data view (change avatar, nickname, ID picture). Awake looks its widgets up by
/// hierarchy path, Start wires their clicks, which only dispatch PersonalDataMediator's names.
/// </summary>
public class PersonalDataPage : UIViewBase
{
    public const string NAME = "PersonalData";

    public Button BackBtn;//返回
    public Button MoreBtn;//更多
    public Button PersonPhotoBtn;//头像按钮
    public Image Avatar;//头像
    public Button MyNickNameBtn;//昵称按钮
    public Text NickName;//昵称
    public Button QCIDTestBtn;//ID图片按钮
    public Text QCID;//琦号
    public Image BgIma;//ID大图
    public Button ImageBtn;

    /// <summary>
    /// Avatar path kept between the upload and the profile update (the part of the uploaded URL
    /// after "resource").
    /// </summary>
    public string str;

    public void Awake()
    {
        this.BackBtn = this.transform.Find("Top/BackBtn").GetComponent<Button>();
        this.MoreBtn = this.transform.Find("Top/MoreBtn").GetComponent<Button>();
        this.PersonPhotoBtn = this.transform.Find("Center/PersonPhotoBtn").GetComponent<Button>();
        this.Avatar = this.transform.Find("Center/PersonPhotoBtn/Avatar").GetComponent<Image>();
        this.MyNickNameBtn = this.transform.Find("Center/MyNickNameBtn").GetComponent<Button>();
        this.NickName = this.transform.Find("Center/MyNickNameBtn/NickName").GetComponent<Text>();
        this.QCIDTestBtn = this.transform.Find("Center/QCIDTestBtn").GetComponent<Button>();
        this.QCID = this.transform.Find("Center/QCIDTestBtn/QCID").GetComponent<Text>();
        this.BgIma = this.transform.Find("BgIma").GetComponent<Image>();
        this.ImageBtn = this.transform.Find("BgIma").GetComponent<Button>();
    }

    public void Start()
    {
        this.BackBtn.onClick.AddListener(this.OnBackBtnClick);
        this.MoreBtn.onClick.AddListener(this.OnMoreBtnClick);
        this.PersonPhotoBtn.onClick.AddListener(this.OnPersonPhotoBtnClick);
        this.MyNickNameBtn.onClick.AddListener(this.OnMyNickNameBtnClick);
        this.QCIDTestBtn.onClick.AddListener(this.OnQCIDTestBtnClick);
        this.ImageBtn.onClick.AddListener(this.OnImageBtnClick);
    }

    /// <summary>
    /// The ID picture starts hidden.
    /// </summary>
    public override void Init()
    {
        BgIma.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the cached user info; empty fields show "未设置", a null vo leaves the UI unchanged.
    /// </summary>
    public override void SetData(object data)
    {
        GetAllUserInfoVO vo = data as GetAllUserInfoVO;
        if (vo == null) return;
        if (!string.IsNullOrEmpty(vo.nickName))
            this.NickName.text = vo.nickName;
        else
            this.NickName.text = "未设置";
        this.QCID.text = vo.uid;
        // With an empty avatar the previous sprite stays as it is.
        if (!string.IsNullOrEmpty(vo.avatar))
        {
            QCResourceManager.Instance.SetSprite(vo.avatar, this.Avatar, false);
        }
    }

    private void OnBackBtnClick()
    {
        QCMessageManager.instance.Dispatch(PersonalDataMediator.PERSONALDATA_BACKBTN_CLICK, null, PersonalDataMediator.NAME);
    }

    private void OnMoreBtnClick()
    {
        QCMessageManager.instance.Dispatch(PersonalDataMediator.PERSONALDATA_MOREBTN_CLICK, null, PersonalDataMediator.NAME);
    }

    private void OnPersonPhotoBtnClick()
    {
        QCMessageManager.instance.Dispatch(PersonalDataMediator.PERSONALDATA_PERSONPHOTOBTN_CLICK, null, PersonalDataMediator.NAME);
    }

    private void OnMyNickNameBtnClick()
    {
        QCMessageManager.instance.Dispatch(PersonalDataMediator.PERSONALDATA_MYNICKNAME_CLICK, null, PersonalDataMediator.NAME);
    }

    private void OnQCIDTestBtnClick()
    {
        QCMessageManager.instance.Dispatch(PersonalDataMediator.PERSONALDATA_QCIDTEST_CLICK, null, PersonalDataMediator.NAME);
    }

    private void OnImageBtnClick()
    {
        QCMessageManager.instance.Dispatch(PersonalDataMediator.PERSONALDATA_IMAGEBTN_CLICK, null, PersonalDataMediator.NAME);
    }
}
