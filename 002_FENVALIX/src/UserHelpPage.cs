/*
 * Help menu page with a back button and five question buttons. Awake finds all six under Top and
 * Center, and Start attaches a click handler to each one found. Every handler only broadcasts the
 * matching UserHelpMediator message name through the message manager, leaving navigation to the
 * mediator and the command.
 */
using UnityEngine;
using UnityEngine.UI;
using PureMVC.Interfaces;


public class UserHelpPage : UIViewBase
{
    public const string NAME = "UserHelp";
    public Button BackBtn = null;
    public Button Question1 = null;
    public Button Question2 = null;
    public Button Question3 = null;
    public Button Question4 = null;
    public Button Question5 = null;
    public UserHelpPage() : base()
    {

    }

    public void Awake()
    {
        // The transform.Find results are used unchecked, so a missing child throws here; the null
        // checks in Start only catch a child that exists but has no Button component.
        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        Question1 = transform.Find("Center/question1").GetComponent<Button>();
        Question2 = transform.Find("Center/question2").GetComponent<Button>();
        Question3 = transform.Find("Center/question3").GetComponent<Button>();
        Question4 = transform.Find("Center/question4").GetComponent<Button>();
        Question5 = transform.Find("Center/question5").GetComponent<Button>();
    }
    public void Start()
    {
        // Listeners are added in Start, after Awake has filled the fields; adding them a second
        // time would make one click dispatch twice.
        if (BackBtn != null)
        {
            BackBtn.onClick.AddListener(OnBackBtnClick);
        }
        if (Question1 != null)
        {
            Question1.onClick.AddListener(OnQuestion1Click);
        }
        if (Question2 != null)
        {
            Question2.onClick.AddListener(OnQuestion2Click);
        }
        if (Question3 != null)
        {
            Question3.onClick.AddListener(OnQuestion3Click);
        }
        if (Question4 != null)
        {
            Question4.onClick.AddListener(OnQuestion4Click);
        }
        if (Question5 != null)
        {
            Question5.onClick.AddListener(OnQuestion5Click);
        }
    }

    private void OnQuestion5Click()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(UserHelpMediator.USERHELP_QUESTION5BTN_CLICK);
    }

    private void OnQuestion4Click()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(UserHelpMediator.USERHELP_QUESTION4BTN_CLICK);
    }

    private void OnQuestion3Click()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(UserHelpMediator.USERHELP_QUESTION3BTN_CLICK);
    }

    private void OnQuestion2Click()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(UserHelpMediator.USERHELP_QUESTION2BTN_CLICK);
    }

    private void OnQuestion1Click()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(UserHelpMediator.USERHELP_QUESTION1BTN_CLICK);
    }

    private void OnBackBtnClick()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(UserHelpMediator.USERHELP_BACKBTN_CLICK);
    }


    public override void Init()
    {
    }

    /// <summary>
    /// SetData ignores its argument, so data passed with this view has no effect.
    /// </summary>
    public override void SetData(object data)
    {
    }
}
