/*
 * Set-password popup with a set-password button and a cancel button. Each button dispatches its
 * click name through QCMessageManager with no payload, for PayPOPSetPasswordMediator to forward.
 */
using UnityEngine;
using RALNOZA.Core.Manager;
using UnityEngine.UI;

public class PayPOPSetPasswordPage : UIViewBase {
    public new const string NAME = "PayPOPSetPassword";
    
    public Button SetPasswordBtn;
    public Button CancelBtn;

    public PayForDistinguish payFor;

    /// <summary>
    /// Runs once when Unity wakes the object. A missing child path makes GetComponent throw and
    /// leaves the button after it unwired.
    /// </summary>
    public void Awake()
    {
        useHistory = false;

        SetPasswordBtn = transform.Find("Image/SetPassword").GetComponent<Button>();
        SetPasswordBtn.onClick.AddListener(OnSetPasswordBtnClick);

        CancelBtn = transform.Find("Image/Cancel").GetComponent<Button>();
        CancelBtn.onClick.AddListener(OnCancelBtn);
    }

    void OnCancelBtn()
    {
        // Only the name is dispatched; which popups close is decided in the command.
        QCMessageManager.instance.Dispatch(PayPOPSetPasswordMediator.PAYPOPSETPASSWORD_ONCANCELBTN_CLICK, null, string.Empty);
    }

    void OnSetPasswordBtnClick()
    {
        QCMessageManager.instance.Dispatch(PayPOPSetPasswordMediator.PAYPOPSETPASSWORD_ONSETPASSWORDBTN_CLICK, null, string.Empty);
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
