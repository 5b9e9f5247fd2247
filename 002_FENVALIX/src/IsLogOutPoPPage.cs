/*
 * Unity view for the IsLogOutPoP popup. Awake sets useHistory to false and finds OkBtn and NoBtn
 * under the Image child. Start makes each click dispatch the matching IsLogOutPoPMediator
 * constant, which that mediator handles itself.
 */
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using RALNOZA.Core.Manager;

public class IsLogOutPoPPage : UIViewBase
{
    public new const string NAME = "IsLogOutPoP";
    public Button OkBtn;
    public Button NoBtn;
    public IsLogOutPoPPage()
    {

    }
    public void Awake()
    {
        useHistory = false;
        OkBtn = transform.Find("Image/OkBtn").GetComponent<Button>();
        NoBtn = transform.Find("Image/NoBtn").GetComponent<Button>();
    }
    public void Start()
    {
        OkBtn.onClick.AddListener(OnOkbtnClick);
        NoBtn.onClick.AddListener(OnNoBtnClick);
    }

    private void OnNoBtnClick()
    {
        QCMessageManager.instance.Dispatch(IsLogOutPoPMediator.ISLOGOUT_NOBTN_CLICK);
    }

    private void OnOkbtnClick()
    {
        QCMessageManager.instance.Dispatch(IsLogOutPoPMediator.ISLOGOUT_OKBTN_CLICK);
    }

    public override void Init()
    {
    }

    public override void SetData(object data)
    {
    }
}
