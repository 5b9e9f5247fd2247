/*
 * Recovery-choice page with phone, email and back buttons. Each click is dispatched through
 * QCMessageManager under a PayPhoneOrEmailFindPasswordMediator name with no payload, and the
 * command decides what opens.
 */
using UnityEngine;
using RALNOZA.Core.Manager;
using UnityEngine.UI;

public class PayPhoneOrEmailFindPasswordPage : UIViewBase {
    public const string NAME = "PayPhoneOrEmailFindPassword";

    public Button PhoneBtn;
    public Button EmailBtn;
    public Button BackBtn;

    /// <summary>
    /// Binds each button by child path once. A missing path throws and leaves the buttons after it
    /// unwired. Unlike the popup pages, useHistory is not set here.
    /// </summary>
    public void Awake()
    {
        BackBtn = transform.Find("Top/Back").GetComponent<Button>();
        BackBtn.onClick.AddListener(OnBackBtnClick);

        PhoneBtn = transform.Find("Center/Image/PhoneFind/Button").GetComponent<Button>();
        PhoneBtn.onClick.AddListener(OnPhoneBtnClick);

        EmailBtn = transform.Find("Center/Image/EmailFind/Button").GetComponent<Button>();
        EmailBtn.onClick.AddListener(OnEmailBtnClick);
    }


    /// <summary>
    /// 返回按钮点击事件
    /// </summary>
    void OnBackBtnClick()
    {

        QCMessageManager.instance.Dispatch(PayPhoneOrEmailFindPasswordMediator.PHONEOREMAILFINDPASSWORD_ONBACKBTN_CLICK, null, string.Empty);
    }

    /// <summary>
    /// 手机号按钮点击事件
    /// </summary>
    void OnPhoneBtnClick()
    {
        // Whether the phone is bound is checked in the command, not here.
        QCMessageManager.instance.Dispatch(PayPhoneOrEmailFindPasswordMediator.PHONEOREMAILFINDPASSWORD_PHONEBTN_CLICK, null, string.Empty);


    }

    /// <summary>
    /// 邮箱按钮点击事件
    /// </summary>
    void OnEmailBtnClick()
    {
        QCMessageManager.instance.Dispatch(PayPhoneOrEmailFindPasswordMediator.PHONEOREMAILFINDPASSWORD_EMAILBTN_CLICK, null, string.Empty);

    }

    public void Start()
    {

    }

    /// <summary>
    /// Init and SetData are empty, so this page shows no user data of its own.
    /// </summary>
    public override void Init()
    {
    }

    public override void SetData(object data)
    {
    }
}
