/*
 * Payment-password entry view. Awake finds the back and confirm buttons and the two password
 * InputFields by path and wires the button clicks to QCMessageManager dispatches of
 * PaySetPasswordMediator's constants. The command reads the input texts directly from the public
 * fields.
 */
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;
using PureMVC.Interfaces;
using DG.Tweening;
using RALNOZA;

public class PaySetPasswordPage : UIViewBase
{
    public new const string NAME = "PaySetPassword";
    //退出按钮
    public Button BackBtn;
    public Button OkBtn;

    /// <summary>
    /// The command reads .text from both fields when OK is clicked; this first field is the one
    /// validated by PayUtil.
    /// </summary>
    public InputField PayPassword;
    public InputField PayAgainPassword;

    /// <summary>
    /// Filled by the command from the view-enter notification body.
    /// </summary>
    public PayForDistinguish payFor;

    public void Awake()
    {
        BackBtn = transform.Find("Top/Back").GetComponent<Button>();
        //退出按钮
        BackBtn.onClick.AddListener(OnBackBtnClick);

        OkBtn = transform.Find("Center/Confirm").GetComponent<Button>();
        OkBtn.onClick.AddListener(OnOkBtnClick);

        // Both InputFields sit under "Center/Image", and a missing path makes GetComponent throw
        // during Awake.
        PayPassword = transform.Find("Center/Image/PayPassword/InputField").GetComponent<InputField>();
        PayAgainPassword = transform.Find("Center/Image/PayAgainPassword/InputField").GetComponent<InputField>();
    }

    private void OnOkBtnClick()
    {
        QCMessageManager.instance.Dispatch(PaySetPasswordMediator.PAYSETPASSWORD_OKBTN_CLICK);
    }

    private void OnBackBtnClick()
    {
        QCMessageManager.instance.Dispatch(PaySetPasswordMediator.PAYSETPASSWORD_BACKBTN_CLICK);
    }

    

    public void Start()
    {

    }

	public override void Init()
	{
    
	}

	public override void SetData( object data )
	{

	}

}
