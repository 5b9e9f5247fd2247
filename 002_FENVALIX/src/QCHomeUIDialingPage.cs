/*
 * Runs the waiting-for-answer screen of a call. A one-second repeating tick animates the dots
 * after the "wait" text. A frame timer, running only while the page is enabled, dispatches
 * QCHouseTool_CallTimeout after 60 seconds. Cancel returns to the indoor home state with the
 * friend from qf, but only while the dialing state is active.
 */
using UnityEngine;
using UnityEngine.UI;
using PureMVC.Interfaces;
using DG.Tweening;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;

public class QCHomeUIDialingPage : QCHomeUIPage
{
    public new const string NAME = "QCHomeUIDialing";

    public TransitionVO qf;

    private bool isStartTiming;

    private float tickTimer;

    public Text wait;

    /// <summary>
    /// Starts at -1 so the first tick gives 0; the switch then cycles 0 " ", 1 ".", 2 "..", 3 "..."
    /// and resets to -1, a four-second loop.
    /// </summary>
    private int time_speck = -1;
    /// <summary>
    /// Seconds the page waits, while enabled, before reporting a call timeout.
    /// </summary>
    private double totalSecond = 60f;
    

    public QCHomeUIDialingPage()
    {

    }
    public void Awake()
    {
        useHistory = false;
        Transform group = transform.GetChild(0);
        cancel = group.Find("Cancel").GetComponent<Button>();
        friendImage = group.Find("Friend/FriendImage").GetComponent<Image>();
        friendName = group.Find("FriendName").GetComponent<Text>();
        friendId = group.Find("Image/FriendId").GetComponent<Text>();
        // point is the child named "..." under wait and holds the animated dots.
        point = group.transform.Find("wait/...").GetComponent<Text>();
        wait = group.transform.Find("wait").GetComponent<Text>();
    }
    public void Start()
    {
        cancel.onClick.AddListener(OnCancelBtnClick);
        // The first tick comes one second after Start, then one every second.
        InvokeRepeating("SendHeartBeatRequest", 1, 1);
    }
    public void SendHeartBeatRequest()
    {
        time_speck++;
        switch (time_speck)
        {
            case 0:
                point.text = " ";
                break;
            case 1:
                point.text = ".";
                break;
            case 2:
                point.text = "..";
                break;
            case 3:
                point.text = "...";
                time_speck = -1;
                break;
            default:
                break;
        }
    }
    public override void Init()
    {
    }
    public override void SetData(object data)
    {
    }


    public void OnCancelBtnClick()
    {
        // Cancel acts only while the model state is still QCHomeUIDialingPage.
        if (HouseModelController.instance.statid == StateID.QCHomeUIDialingPage)
        {
            TransitionVO vo = new TransitionVO
            {
                Connect = "Connect",
                PageName = this,
                StateID = StateID.QCHomeUIMyHomePage_Indoor,
                qiFriend = qf.qiFriend
            };
            QCMessageManager.instance.Dispatch("QCHouseToolCommand", vo, "QCHouseTool_ChangeState");
        }


    }

    public void SetFriendHeadImg(string headUrl)
    {
        // Unlike the other friend pages, the picture goes straight into friendImage.
        TMonoSingleton<QCResourceManager>.Instance.SetSprite(headUrl, friendImage);
    }
    public void SetFriendName(string friend)
    {
        friendName.text = friend;
    }
    public void SetFriendId(string id)
    {
        friendId.text = id;
    }

    void OnEnable()
    {
        isStartTiming = true;
    }
    void OnDisable()
    {
        // Clearing the timer on disable gives each showing of the page the full 60 seconds.
        isStartTiming = false;
        tickTimer = 0;
    }
    void Update()
    {
        if (isStartTiming)
        {
            tickTimer += Time.deltaTime;
            // At 60 frames per second deltaTime is about 0.0167, so this fires after roughly 3600
            // frames; timing then stops, so the timeout is sent once per enable.
            if (tickTimer >= totalSecond)
            {
                isStartTiming = false;
                tickTimer = 0;
                QCMessageManager.instance.Dispatch("QCHouseToolCommand", null, "QCHouseTool_CallTimeout");
            }
        }
    }
}
