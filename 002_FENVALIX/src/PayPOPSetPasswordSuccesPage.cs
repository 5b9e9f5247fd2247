/*
 * Popup view with a single confirm button, found by path in Awake, which dispatches the mediator's
 * confirm-click constant through QCMessageManager when clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;
using PureMVC.Interfaces;
using DG.Tweening;
using RALNOZA;

public class PayPOPSetPasswordSuccesPage : UIViewBase
{
    public new const string NAME = "PayPOPSetPasswordSucces";
    public Button ConfirmBtn;

    public void Awake()
    {
        useHistory = false;
        // The path must match the prefab hierarchy: if Find returns null, the chained GetComponent
        // call throws.
        ConfirmBtn = transform.Find("Image/SetPassword").GetComponent<Button>();
        ConfirmBtn.onClick.AddListener(OnConfirmBtnClick);
    }

    void OnConfirmBtnClick()
    {
        QCMessageManager.instance.Dispatch(PayPOPSetPasswordSuccesMediator.PAYPOPSETPASSWORDSUCCES_CONFIRM_CLICK);
    }

    public void Start()
    {

    }

    public override void Init()
    {
    
    }

    public override void SetData(object data)
    {

    }

}
