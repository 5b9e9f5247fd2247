/*
 * Password-error popup whose two buttons dispatch click names through QCMessageManager for
 * PayPOPPasswordErrorMediator, with no payload.
 */
using UnityEngine;
using RALNOZA.Core.Manager;
using UnityEngine.UI;

public class PayPOPPasswordErrorPage : UIViewBase {
    public const string NAME = "PayPOPPasswordError";

    public Button ReInputBtn;
    public Button RetrievePasswordBtn;

    /// <summary>
    /// Runs once when Unity wakes the object. A missing child path makes GetComponent throw and
    /// leaves the remaining button unwired.
    /// </summary>
    public void Awake()
    {
        useHistory = false;

        // ReInputBtn is bound to the child at Image/RetrievePassword, and RetrievePasswordBtn to
        // the child at Image/ReInput.
        ReInputBtn = transform.Find("Image/RetrievePassword").GetComponent<Button>();
        ReInputBtn.onClick.AddListener(OnReInputBtnClick);

        RetrievePasswordBtn = transform.Find("Image/ReInput").GetComponent<Button>();
        RetrievePasswordBtn.onClick.AddListener(OnRetrievePasswordBtnClick);
    }

    void OnReInputBtnClick()
    {
        // Together with the mediator's mapping, this click ends in the command's reinput case.
        QCMessageManager.instance.Dispatch(PayPOPPasswordErrorMediator.PAYPOPPASSWORDERROR_ONRETRIEVEPASSWORDBTN_CLICK, null, string.Empty);
    }

    void OnRetrievePasswordBtnClick()
    {
        QCMessageManager.instance.Dispatch(PayPOPPasswordErrorMediator.PAYPOPPASSWORDERROR_ONREINPUTBTN_CLICK, null, string.Empty);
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
