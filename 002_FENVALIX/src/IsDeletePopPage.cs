/*
 * Unity view for the IsDeletePop popup. Awake sets useHistory to false and finds OkBtn and NoBtn
 * under the Image child. Start makes each click dispatch the matching IsDeletePopMediator
 * constant, which that mediator handles directly without a command.
 */
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using RALNOZA.Core.Manager;

public class IsDeletePopPage : UIViewBase
{
    public new const string NAME = "IsDeletePop";
    public Button OkBtn;
    public Button NoBtn;
    public IsDeletePopPage()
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
        QCMessageManager.instance.Dispatch(IsDeletePopMediator.ISDELETE_NOBTN_CLICK);
    }

    private void OnOkbtnClick()
    {
        QCMessageManager.instance.Dispatch(IsDeletePopMediator.ISDELETE_OKBTN_CLICK);
    }

    public override void Init()
    {
    }

    public override void SetData(object data)
    {
    }
}
