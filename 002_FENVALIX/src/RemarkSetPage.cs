/*
 * Provides the input page for editing a friend's remark. Awake caches the input field and the
 * back, confirm and clear buttons by path, and Start attaches listeners to whichever of them
 * exist. Each click dispatches a RemarkSetMediator message typed with the mediator's name. The
 * mediator calls back into Enter, Cancle and SetData, and only Enter writes state outside this
 * page.
 */
using UnityEngine;
using UnityEngine.UI;
using RALNOZA;
using RALNOZA.Core.Manager;

public class RemarkSetPage : UIViewBase
{
    #region Constructors

    public const string NAME = "RemarkSet";
    #endregion

    #region Services
    private InputField ChageRemark;
    private Button Back_Btn;
    private Button Enter_Btn;
    private Button Cancle_Btn;
    private string content;
    #endregion

    #region Handlers

    public void Awake()
    {
        ChageRemark = this.transform.Find("Input/InputField").GetComponent<InputField>();
        Back_Btn = this.transform.Find("Title/Back").GetComponent<Button>();
        Enter_Btn = this.transform.Find("Title/Enter").GetComponent<Button>();
        Cancle_Btn = this.transform.Find("Input/Cancle").GetComponent<Button>();
    }

    // Use this for initialization
    public void Start()
    {
        // Each listener is added only when Awake found its button, so a missing button just leaves
        // that action unwired.
        if(Back_Btn != null)
        {
            Back_Btn.onClick.AddListener(()=>
            {
                Back_Click();
            });
        }

        if (Enter_Btn != null)
        {
            Enter_Btn.onClick.AddListener(() =>
            {
                Enter_Click();
            });
        }

        if (Cancle_Btn != null)
        {
            Cancle_Btn.onClick.AddListener(() =>
            {
                Cancle_Click();
            });
        }
    }

    public void Enter()
    {
        // Stores the typed text as the buddyNode of AppProxy's backqfriend; an empty input stores
        // an empty string.
        AppProxy.instance.backqfriend.buddyNode = ChageRemark.text;
    }

    public void Cancle()
    {
        ChageRemark.text = string.Empty;
    }

    public override void Init()
    {
        
    }

    public override void SetData(object data)
    {
        // Non-string data gives null content.
        content = data as string;
        ReshUI();
    }
    #endregion

    #region Local

    private void ReshUI()
    {
        ChageRemark.text = content;
    }
    #endregion

    #region Public Methods

    private void Back_Click()
    {
        QCMessageManager.instance.Dispatch(RemarkSetMediator.BACK_CLICK, null, RemarkSetMediator.NAME);
    }

    private void Enter_Click()
    {
        QCMessageManager.instance.Dispatch(RemarkSetMediator.ENTER_CLICK, null, RemarkSetMediator.NAME);
    }

    private void Cancle_Click()
    {
        QCMessageManager.instance.Dispatch(RemarkSetMediator.DELETE_CLICK, null, RemarkSetMediator.NAME);
    }
    #endregion
}
