/*
 * Login screen view that wires its child buttons to message dispatches and shows results. Awake
 * looks up each input, text and button by child name and registers a click handler. Each handler
 * dispatches one of LoginMediator's click names with no payload, and those are the same names
 * LoginMediator lists as its interests. LoginCommand later reads AccountTxt and PasswordTxt
 * through the mediator, and ChangeResultTxt is the path back from LoginMediator.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using RALNOZA.Core.Manager;

public class LoginPage : UIViewBase
{
    public new const string NAME = "Login";

    public InputField AccountTxt;
    public InputField PasswordTxt;

    public Button JumpBtn;
    public Button BackBtn;
    public Button SendBtn;
    public Button PopupBtn;
    public Text ResultTxt;
    public Button PayBtn;
    public LoginPage()
    {
        
    }

    public void Awake()
    {
        // transform.Find returns null for a missing child, so each named child must exist or the
        // GetComponent call throws.
        AccountTxt = transform.Find("AccountTxt").GetComponent<InputField>();
        PasswordTxt = transform.Find("PasswordTxt").GetComponent<InputField>();
        ResultTxt = transform.Find("ResultTxt").GetComponent<Text>();

        JumpBtn = transform.Find("JumpBtn").GetComponent<Button>();
       
        JumpBtn.onClick.AddListener(OnJumpBtnClick);
        
        BackBtn = transform.Find("BackBtn").GetComponent<Button>();
        BackBtn.onClick.AddListener(OnBackBtnClick);
        
        SendBtn = transform.Find("SendBtn").GetComponent<Button>();
        SendBtn.onClick.AddListener(OnSendBtnClick);
        
        PopupBtn = transform.Find("PopupBtn").GetComponent<Button>();
        PopupBtn.onClick.AddListener(OnPopupBtnClick);
        
        PayBtn = transform.Find("PayBtn").GetComponent<Button>();
        PayBtn.onClick.AddListener(OnPayBtnClick);
    }

    private void OnPayBtnClick()
    {
        QCMessageManager.instance.Dispatch(LoginMediator.LOGIN_PAY_CLICK, null);
    }

    public override void Init()
    {
        
    }

    public override void SetData(object data)
    {

    }

   

    public void OnJumpBtnClick()
    {
        QCMessageManager.instance.Dispatch(LoginMediator.LOGIN_ONJUMPBTN_CLICK, null);
    }

    public void OnBackBtnClick()
    {
        QCMessageManager.instance.Dispatch(LoginMediator.LOGIN_ONBACKBTN_CLICK, null);
    }

    public void OnSendBtnClick()
    {
        QCMessageManager.instance.Dispatch(LoginMediator.LOGIN_ONSENDBTN_CLICK, null);
    }

    public void OnPopupBtnClick()
    {
        QCMessageManager.instance.Dispatch(LoginMediator.LOGIN_ONPOPUPBTN_CLICK, null);
    }

    public void ChangeResultTxt(string value)
    {
        // Replaces the old text rather than appending to it, and puts a fixed label in front of
        // the value.
        ResultTxt.text = "结果变更 = " + value;
    }
}
