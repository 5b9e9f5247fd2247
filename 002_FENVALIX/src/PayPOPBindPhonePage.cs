/*
 * Bind-phone popup with two buttons. Each click is dispatched through QCMessageManager, with no
 * payload, under a name that PayPOPBindPhoneMediator listens for.
 */
using UnityEngine;
using RALNOZA.Core.Manager;
using UnityEngine.UI;

public class PayPOPBindPhonePage : UIViewBase {
    public const string NAME = "PayPOPBindPhone";

    public Button GoBindPhoneBtn;
    public Button CancelBtn;

    /// <summary>
    /// Binds both buttons by child path once. If a path is missing, Find returns null and
    /// GetComponent throws, which leaves any button after it unwired.
    /// </summary>
    public void Awake()
    {
        useHistory = false;

        GoBindPhoneBtn = transform.Find("Image/BindPhone").GetComponent<Button>();
        GoBindPhoneBtn.onClick.AddListener(OnGoBindPhoneBtnClick);

        CancelBtn = transform.Find("Image/Cancel").GetComponent<Button>();
        CancelBtn.onClick.AddListener(OnCancelBtn);
    }

    void OnCancelBtn()
    {
        // The cancel click only dispatches the name; closing the popup is left to the command.
        QCMessageManager.instance.Dispatch(PayPOPBindPhoneMediator.PAYPOPBINDPHONE_ONCANCELBTN_CLICK, null, string.Empty);
    }

    void OnGoBindPhoneBtnClick()
    {
        QCMessageManager.instance.Dispatch(PayPOPBindPhoneMediator.PAYPOPBINDPHONE_GOBINDPHONEBTN_CLICK, null, string.Empty);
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
