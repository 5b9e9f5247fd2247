/*
 * Shows a friend profile from a BackQiFriendDataVO, writing the name, avatar, birthday with a
 * derived star sign, relation and an introduction text into children found by path. Each button
 * dispatches a notification through QCMessageManager to QFriendDataMediator. Init dispatches
 * DATA_CHANGE with the info field, and the mediator answers by calling SetData.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using EnhancedUI.EnhancedScroller;

public partial class QFriendDataPage : UIViewBase
{
    public new const string NAME = "QFriendDataPage";

    Button Back_Btn;
    Button QFriendSet_Btn;
    Button Sendmessage_Btn;
    Button Demo_Btn;

    QiFriend info;

    BackQiFriendDataVO vo;
    public void Awake()
    {
        Back_Btn = transform.Find("Button_Back").GetComponent<Button>();
        QFriendSet_Btn = transform.Find("Button_Set").GetComponent<Button>();
        Sendmessage_Btn = transform.Find("Btn_SendMessage").GetComponent<Button>();
        Demo_Btn = transform.Find("Btn_DemoMode").GetComponent<Button>();
    }

    public void Start()
    {
        if (Back_Btn != null)
        {
            Back_Btn.onClick.AddListener(() =>
            {
                Back_Click();
            });
        }

        if (QFriendSet_Btn != null)
        {
            QFriendSet_Btn.onClick.AddListener(() =>
            {
                QFriendSet_Click();
            });
        }

        if (Sendmessage_Btn != null)
        {
            Sendmessage_Btn.onClick.AddListener(() =>
            {
                SendMessage_Click();
            });
        }

        if (Demo_Btn != null)
        {
            Demo_Btn.onClick.AddListener(() =>
            {
                DemoMode_Click();
            });
        }
    }

    public override void Init()
    {
        QCMessageManager.instance.Dispatch(QFriendDataMediator.DATA_CHANGE, info, QFriendDataMediator.NAME);
    }

    public override void SetData(object data)
    {
        // The body must be a BackQiFriendDataVO, otherwise vo is null.
        vo = data as BackQiFriendDataVO;
        transform.Find("QFriendData/Usrname").GetComponent<Text>().text = vo.showName;
        // An empty avatar leaves the previous portrait sprite in place.
        if(!string.IsNullOrEmpty(vo.avatar))
        QCResourceManager.Instance.SetSprite(vo.avatar, transform.Find("QFriendData/Image/Mask/Portrait").GetComponent<Image>());

        // An empty birthday clears both the birthday and the star-sign text.
        if (string.IsNullOrEmpty(vo.birthday))
        {
            transform.Find("QFriendData/BirthDate/Birthday").GetComponent<Text>().text = string.Empty;
            transform.Find("QFriendData/BirthDate/Symbol").GetComponent<Text>().text = string.Empty;
        }
        else
        {
            // The birthday must split on '-' into at least three parts. All three fill the
            // localized birthday format, and the second and third must parse as integers because
            // they are passed to ConvertStar.
            string[] Birthdays = vo.birthday.Split('-');
            transform.Find("QFriendData/BirthDate/Birthday").GetComponent<Text>().text = string.Format(QCLoacalTable.Get(StringConst.Global_Birthday), Birthdays[0], Birthdays[1], Birthdays[2]);
            transform.Find("QFriendData/BirthDate/Symbol").GetComponent<Text>().text = string.Format(QCLoacalTable.Get(StringConst.Global_Symbol), ConvertStar(int.Parse(Birthdays[1]), int.Parse(Birthdays[2])));
        }
        transform.Find("QFriendData/Gexing/Relation").GetComponent<Text>().text = string.Format(QCLoacalTable.Get(StringConst.Global_Relation), vo.relation);

        // The introduction label is filled from vo.backgroundImage.
        transform.Find("QFriendData/Gexing/Introduce").GetComponent<Text>().text = vo.backgroundImage;
    }

    #region 点击

    /// <summary>
    /// 返回
    /// </summary>
    void Back_Click()
    {
        // Each click passes this transform as the body, but the mediator forwards these
        // notifications to the command with a null body.
        QCMessageManager.instance.Dispatch(QFriendDataMediator.BACK_CLICK, transform, QFriendDataMediator.NAME);
    }

    /// <summary>
    /// 朋友设置
    /// </summary>
    void QFriendSet_Click()
    {
        QCMessageManager.instance.Dispatch(QFriendDataMediator.QFRIENDSET_CLICK, transform, QFriendDataMediator.NAME);
    }

    /// <summary>
    /// 发送消息
    /// </summary>
    void SendMessage_Click()
    {
        QCMessageManager.instance.Dispatch(QFriendDataMediator.SENDMESSAGE_CLICK, transform, QFriendDataMediator.NAME);
    }

    /// <summary>
    /// 演示模式
    /// </summary>
    void DemoMode_Click()
    {
        QCMessageManager.instance.Dispatch(QFriendDataMediator.DEMOMODE_CLICK, transform, QFriendDataMediator.NAME);
    }
    #endregion  
}
