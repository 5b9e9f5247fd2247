/*
 * Unity view for a two-button popup. Awake finds OkBtn and NoBtn under the Image child. Start then
 * makes each click dispatch the matching IsChangeHomePopMediator constant through
 * QCMessageManager.
 */
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using RALNOZA.Core.Manager;

public class IsChangeHomePopPage : UIViewBase
{
    public new const string NAME = "IsChangeHomePop";
    public Button OkBtn;
    public Button NoBtn;
    public IsChangeHomePopPage()
    {

    }
    public void Awake()
    {
        OkBtn = transform.Find("Image/OkBtn").GetComponent<Button>();
        NoBtn = transform.Find("Image/NoBtn").GetComponent<Button>();
    }
    /// <summary>
    /// Start runs after Awake, so both buttons are already assigned when the listeners are added.
    /// </summary>
    public void Start()
    {
        OkBtn.onClick.AddListener(OnOkBtnClick);
        NoBtn.onClick.AddListener(OnNoBtnClick);
    }

    private void OnNoBtnClick()
    {
        QCMessageManager.instance.Dispatch(IsChangeHomePopMediator.ISCHANGEHOMEPOPNOBTN_CLICK_EVENT);
    }

    private void OnOkBtnClick()
    {
        QCMessageManager.instance.Dispatch(IsChangeHomePopMediator.ISCHANGEHOMEPOPOKBTN_CLICK_EVENT);
    }

    public override void Init()
    {
    }

    public override void SetData(object data)
    {
    }
}
