/*
 * The forget-password choice page. Awake finds the back button and the phone and email buttons by
 * child path, and Start attaches handlers that dispatch the matching ForgetPasswordMediator event
 * names through QCMessageManager. Init and SetData leave the page unchanged.
 */
using UnityEngine.UI;

public class ForgetPasswordPage : UIViewBase
{
    public new const string NAME = "ForgetPassword";
    // 返回按钮
    public Button BackBtn;
    public Button TelBackBtn;
    public Button EmailBackBtn;


    public void Awake()
    {
        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        TelBackBtn = transform.Find("Center/TelBackBtn").GetComponent<Button>();
        EmailBackBtn = transform.Find("Center/EmailBackBtn").GetComponent<Button>();

    }
    // Use this for initialization
    public void Start()
    {
        // Listeners are added in Start, after Awake has looked the buttons up; a child without a
        // Button component leaves its field null and is skipped here.
        if (BackBtn != null)
        {
            BackBtn.onClick.AddListener(OnBackBtnClick);
        }

        if (TelBackBtn != null)
        {
            TelBackBtn.onClick.AddListener(OnTelBackBtnClick);
        }

        if (EmailBackBtn != null)
        {
            EmailBackBtn.onClick.AddListener(OnEmailBackBtnClick);
        }
    }


    private void OnEmailBackBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(ForgetPasswordMediator.FORGETPASSWORD_ONEMAILBACKBTN_CLICK, null);
    }

    private void OnTelBackBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(ForgetPasswordMediator.FORGETPASSWORD_ONTELBACKBTN_CLICK, null);
    }

    private void OnBackBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(ForgetPasswordMediator.FORGETPASSWORD_ONBACKBTN_CLICK, null);
    }
    public override void Init()
    {

    }

    public override void SetData(object data)
    {

    }


}
