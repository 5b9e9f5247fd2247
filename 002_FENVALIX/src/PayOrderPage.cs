/*
 * Payment-order popup that shows the balance and the amount due. It displays either a recharge
 * panel or a password panel, depending on whether the balance covers the payment. The password
 * field dispatches PayState to PayOrderCommand on every change, and the command keeps the order
 * id, payment mode and pay id on this page.
 */
using RALNOZA.Core.Manager;
using UnityEngine;
using UnityEngine.UI;

public class PayOrderPage : UIViewBase
{
    public new const string NAME = "PayOrder";
    public GameObject ImmediateRecharge;
    public GameObject InputPassword;

    public Button BackBtn;
    public Button ReChargeBtn;
    public Text BalanceAmount;
    public Text PaymentAmount;
    public string Payid;
    public InputField PayPassword;
    public bool payState;
    public string orderId;
    public string payfor;

    public void Awake()
    {
        useHistory = false;
        ImmediateRecharge = transform.Find("ImmediateRecharge").gameObject;
        InputPassword = transform.Find("InputPassword").gameObject;

        BackBtn = transform.Find("Top/Back").GetComponent<Button>();
        BackBtn.onClick.AddListener(OnBackBtn);
        ReChargeBtn = transform.Find("ImmediateRecharge/RechargeBtn").GetComponent<Button>();
        ReChargeBtn.onClick.AddListener(OnReChargeBtnBtn);
        BalanceAmount = transform.Find("GameObject/BalanceAmount").GetComponent<Text>();
        PaymentAmount = transform.Find("Top/PaymentAmount").GetComponent<Text>();
        PayPassword = transform.Find("InputPassword/PasswordBox/InputField").GetComponent<InputField>();
        // This fires on every keystroke, not on a confirm press, and the length check is done in
        // PayOrderCommand.
        PayPassword.onValueChanged.AddListener(this.OnPayOkBtn);
    }
   private void OnPayOkBtn(string arg0)
    {
        QCMessageManager.instance.Dispatch(PayOrderCommand.NAME, null, "PayState");
    }
    public void OnReChargeBtnBtn()
    {
        QCMessageManager.instance.Dispatch(PayOrderMediator.PAYORDER_ONRECHRAGEBTN_CLICK);
    }

    private void OnBackBtn()
    {
        QCMessageManager.instance.Dispatch(PayOrderMediator.PAYORDER_ONBACKBTN_CLICK);
    }

    public override void Init()
    {
    }
    /// <summary>
    /// Expects a PrepaymentVO. Example: a balance of 50 and a payment of 80 shows the recharge
    /// panel and hides password entry, while a balance of 80 and a payment of 80 is not less, so
    /// the password panel is shown.
    /// </summary>
    public override void SetData(object data)
    {
        var Prepayment = data as PrepaymentVO;
        BalanceAmount.text =  Prepayment.balanceAmount.ToString()+ "个琦创币可用";
        PaymentAmount.text = Prepayment.payAmount.ToString();
        // The Payid stored here is what PayState sends along with the password.
        this.Payid = Prepayment.payId;
        if (Prepayment.balanceAmount < Prepayment.payAmount)
        {
            ImmediateRecharge.SetActive(true);
            InputPassword.SetActive(false);
        }
        else
        {
            ImmediateRecharge.SetActive(false);
            InputPassword.SetActive(true);
        }
    }
}
