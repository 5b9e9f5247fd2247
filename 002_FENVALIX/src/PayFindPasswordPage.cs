/*
 * New-password page with two password inputs. It keeps the verification code given through SetData
 * and dispatches its button clicks by name through QCMessageManager.
 */
using RALNOZA.Core.Manager;
using UnityEngine;
using UnityEngine.UI;

public class PayFindPasswordPage : UIViewBase
{
    public new const string NAME = "PayFindPassword";
    public Button BackBtn;
    public Button ConfirmBtn;
    /// <summary>
    /// This field is set only by SetData and is read by PayFindPasswordCommand when it builds the
    /// change request.
    /// </summary>
    public string VerificationCode;

    public InputField PayPassword;
    public InputField PayPasswordAgain;

    public void Awake()
    {
        BackBtn = transform.Find("Top/Back").GetComponent<Button>();
        BackBtn.onClick.AddListener(OnBackBtnClick);
        ConfirmBtn = transform.Find("Center/Confirm").GetComponent<Button>();
        ConfirmBtn.onClick.AddListener(OnConfirmBtnClick);
        PayPassword = transform.Find("Center/Image/NewPassword/InputField").GetComponent<InputField>();
        PayPasswordAgain = transform.Find("Center/Image/ConfirmPassword/InputField").GetComponent<InputField>();
    }
    private void OnConfirmBtnClick()
    {
        QCMessageManager.instance.Dispatch(PayFindPasswordMediator.PAYFINDPASSWORD_ONCONFIRMBTN_CLICK);
    }

    private void OnBackBtnClick()
    {
        QCMessageManager.instance.Dispatch(PayFindPasswordMediator.PAYFINDPASSWORD_ONBACKBTN_CLICK);
    }

    public void Start()
    { 
    }

    public override void Init()
    {
        // Clears both password fields but keeps VerificationCode.
        PayPassword.text = string.Empty;
        PayPasswordAgain.text = string.Empty;
    }
    public override void SetData(object data)
    {
        // The as-cast stores null for any data that is not a string.
        VerificationCode = data as string;
    }
}
