/*
 * Popup page whose close and jump buttons each broadcast a UserInfoPopupMediator message name
 * through the message manager; it takes no data.
 */
using UnityEngine;
using UnityEngine.UI;
using PureMVC.Interfaces;


public class UserInfoPopupPage : UIViewBase
{
    public const string NAME = "UserInfoPopup";
    public Button CloseBtn = null;
    public Button JumpBtn = null;
    public UserInfoPopupPage() : base()
    {

    }

    public void Awake()
    {
        // Both children must exist with Button components, because the lookups feed AddListener
        // with no null check; useHistory is turned off after the listeners are attached.
        CloseBtn = transform.Find("CloseBtn").GetComponent<Button>();
        CloseBtn.onClick.AddListener(OnCloseBtnClick);
        JumpBtn = transform.Find("JumpBtn").GetComponent<Button>();
        JumpBtn.onClick.AddListener(OnJumpBtnClick);
        this.useHistory = false;
    }

    public void OnCloseBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(UserInfoPopupMediator.USERINFO_ONCLOSEBTN_CLICK);
    }
    public void OnJumpBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(UserInfoPopupMediator.USERINFO_ONJUMPBTN_CLICK);
    }


    public override void Init()
    {
    }

    public override void SetData(object data)
    {
    }
}
