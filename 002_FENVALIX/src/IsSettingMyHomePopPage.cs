/*
 * Unity view for the IsSettingMyHomePop popup. Awake sets useHistory to false and finds Title and
 * two buttons under the Image child. Start makes each click dispatch the matching
 * IsSettingMyHomePopMediator constant. Title is public, and the mediator writes it on
 * view_enter_event.
 */
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using RALNOZA.Core.Manager;

public class IsSettingMyHomePopPage : UIViewBase
{
    public new const string NAME = "IsSettingMyHomePop";
    public Text Title;
    public Button OkSettingBtn;
    public Button NoSettingBtn;
    public IsSettingMyHomePopPage()
    {

    }
    public void Awake()
    {
        useHistory = false;
        Title = transform.Find("Image/Title").GetComponent<Text>();
        // The OK button is the child named RetrievePassword and the NO button is the one named
        // ReInput; which constant a click sends follows the field, not the child's name.
        OkSettingBtn = transform.Find("Image/RetrievePassword").GetComponent<Button>();
        NoSettingBtn = transform.Find("Image/ReInput").GetComponent<Button>();
    }
    private void OnNoSettingBtnClick()
    {
        QCMessageManager.instance.Dispatch(IsSettingMyHomePopMediator.ISETTINGMYHOMEPOP_NOBTN_CLICK);
    }

    private void OnOkSettingBtnClick()
    {
        QCMessageManager.instance.Dispatch(IsSettingMyHomePopMediator.ISETTINGMYHOMEPOP_OKBTN_CLICK);
    }

    public void Start()
    {
        OkSettingBtn.onClick.AddListener(OnOkSettingBtnClick);
        NoSettingBtn.onClick.AddListener(OnNoSettingBtnClick);
    }
    public override void Init()
    {
    }

    public override void SetData(object data)
    {
    }
}
