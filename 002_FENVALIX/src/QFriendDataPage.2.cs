/*
 * Shows one friend's profile: avatar, display name, product label, ID and region, with buttons for
 * settings, sending a message and going back. Awake finds every child by path and records the
 * starting sizes of the name and address containers. SetData fills the fields from a
 * BackQiFriendDataVO and widens those two containers from the recorded sizes by the width their
 * text needs. Clicks become QCMessageManager messages named with QFriendDataMediator's constants
 * and typed with its NAME.
 */
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 琦友资料界面
/// </summary>
public class QFriendDataPage : UIViewBase
{

    public new const string NAME = "QFriendData";
    /// <summary>
    /// 用户头像
    /// </summary>
    private Image Avatar;
    /// <summary>
    /// 昵称
    /// </summary>
    private Text NickName;
    /// <summary>
    /// 所属产品
    /// </summary>
    private Text App;
    /// <summary>
    /// 琦米ID
    /// </summary>
    private Text ID;
    /// <summary>
    /// 地区
    /// </summary>
    private Text Address;
    /// <summary>
    /// 琦友设置
    /// </summary>
    private Button QfriendSet_Btn;
    /// <summary>
    /// 发送消息
    /// </summary>
    private Button MessageSend_Btn;
    /// <summary>
    /// 返回
    /// </summary>
    private Button Back_Btn;
    /// <summary>
    /// 地址图标
    /// </summary>
    private Image Addressicon;
     
    /// <summary>
    /// 接收的视图数据
    /// </summary>
    private BackQiFriendDataVO vo;
    /// <summary>
    /// 文本框
    /// </summary>
    private Transform NickPlane;
    /// <summary>
    /// Holds the name container's sizeDelta as it was in Awake. SetData always adds the text width
    /// to this stored base, so repeated calls do not keep growing the box.
    /// </summary>
    private Vector2 NickOriginalPos;
    /// <summary>
    /// 地址框
    /// </summary>
    private Transform AddressPlane;
    /// <summary>
    /// Holds the address container's starting sizeDelta, which serves as the fixed base for the
    /// width that SetData computes.
    /// </summary>
    private Vector2 AddressOriginalPos;

    /// <summary>
    /// The paths must match the prefab hierarchy, because a missing child makes Find return null
    /// and the chained GetComponent then throws. SetData relies on every field found here, so Awake
    /// has to run before it.
    /// </summary>
    public void Awake()
    {
        //琦米头像据
        this.Avatar = this.transform.Find("Title/AvatarGroup/Avatar").GetComponent<Image>();
        //琦米显示的昵称，用户个性化昵称
        this.NickName = this.transform.Find("Title/Nick/NickName").GetComponent<Text>();
        //琦米个性化
        this.App = this.transform.Find("Title/Nick/App").GetComponent<Text>();
        //琦米友的ID
        this.ID = this.transform.Find("Title/ID").GetComponent<Text>();
        //琦米友的地址
        this.Address = this.transform.Find("Content/Location/Address/Address").GetComponent<Text>();
        //返回按钮
        this.Back_Btn = this.transform.Find("Title/Back").GetComponent<Button>();
        //琦友设置按钮
        this.QfriendSet_Btn = this.transform.Find("Content/Set").GetComponent<Button>();
        //发送消息按钮
         this.MessageSend_Btn = this.transform.Find("Down/SendMessage").GetComponent<Button>();
        //左边的图标
        this.Addressicon = this.transform.Find("Content/Location/Address/Image").GetComponent<Image>();
        //标题容器
        this.NickPlane = this.transform.Find("Title/Nick");
        this.NickOriginalPos = this.NickPlane.GetComponent<RectTransform>().sizeDelta;
        //地址容器
        this.AddressPlane = this.transform.Find("Content/Location/Address");
        this.AddressOriginalPos = this.AddressPlane.GetComponent<RectTransform>().sizeDelta;
    }
    /// <summary>
    /// Listeners are added in Start, after Awake has filled the button fields. Any button that was
    /// not found is skipped rather than throwing.
    /// </summary>
    public void Start()
    {
        if (this.Back_Btn != null)
        {
            this.Back_Btn.onClick.AddListener(() => { Back_Click(); });
        }

        if (this.QfriendSet_Btn != null)
        {
            this.QfriendSet_Btn.onClick.AddListener(() => { QfriendSet_Click(); });
        }
        if (this.MessageSend_Btn != null)
        {
            this.MessageSend_Btn.onClick.AddListener(() => { MessageSend_Click(); });
        }
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    public override void Init()
    {
       
    }

    /// <summary>
    /// 设置界面数据
    /// </summary>
    /// <param name="data"></param>
    public override void SetData(object data)
    {
        // The as cast gives null for a body of any other type, and the next line then throws on
        // vo.buddyNode.
        this.vo = data as BackQiFriendDataVO;
        // A non-empty buddyNode is shown in place of buddyNickName.
        if (string.IsNullOrEmpty(this.vo.buddyNode) || this.vo.buddyNode == string.Empty)
        {
            //如果没有buddyNode则用这个呢称
            this.NickName.text = this.vo.buddyNickName;
        }
        else
        {
            this.NickName.text = this.vo.buddyNode;
        }


        // Only the width changes. For example, a stored width of 40 and a preferredWidth of 120
        // give a container 160 wide at the original height.
        this.NickPlane.GetComponent<RectTransform>().sizeDelta = 
            new Vector2(this.NickOriginalPos.x + this.NickName.preferredWidth, this.NickOriginalPos.y);

        // Values 6, 7 and 9 each pick a text id. Any other buddyAppId leaves the label empty.
        string text_appName = string.Empty;
        if (this.vo.buddyAppId == 6)
        {
            text_appName = TextDataManager.Instance.GetText(30004);
        }
        if (this.vo.buddyAppId == 7)
        {
            text_appName = TextDataManager.Instance.GetText(30005);
        }
        if (this.vo.buddyAppId == 9)
        {
            text_appName = TextDataManager.Instance.GetText(30006);
        }

        this.App.text = text_appName;

        //显示琦米ID 
        this.ID.text = this.vo.buddyUid;
        //地址是否为空
        if (string.IsNullOrEmpty(this.vo.addr) || this.vo.addr == string.Empty)
        {
            // A null or empty addr hides the location icon. The text is still assigned below, so
            // it simply shows blank.
            this.Addressicon.gameObject.SetActive(false);
        }
        else
        {
            this.Addressicon.gameObject.SetActive(true);
        }
        this.Address.text = this.vo.addr;

        float newWidth = this.Address.preferredWidth;
        // The added width is capped at 550. A preferredWidth of 700 therefore makes the container
        // its base width plus 550.
        newWidth = Mathf.Clamp(newWidth, 0, 550);


        this.AddressPlane.GetComponent<RectTransform>().sizeDelta =
            new Vector2(this.AddressOriginalPos.x + newWidth, this.AddressOriginalPos.y);

        //头像地址是否为空
        if (!string.IsNullOrEmpty(this.vo.buddyAvatar))
        {
            // When buddyAvatar is empty this call is skipped, and the Image keeps whatever sprite
            // it had before.
            TMonoSingleton<QCResourceManager>.Instance.SetSprite(this.vo.buddyAvatar, this.Avatar);
        }
    }


    /// <summary>
    /// 返回按钮 被点击
    /// </summary>
    private void Back_Click()
    {
        // Every click sends the mediator's NAME as the message type. The mediator matches only on
        // the name, such as BACK_CLICK.
        QCMessageManager.instance.Dispatch(QFriendDataMediator.BACK_CLICK, null, QFriendDataMediator.NAME);
    }
    /// <summary>
    /// 琦友设置按钮 被点击
    /// </summary>
    private void QfriendSet_Click()
    {
        QCMessageManager.instance.Dispatch(QFriendDataMediator.QFRIENDSET_CLICK, null, QFriendDataMediator.NAME);
    }

    /// <summary>
    /// 发送消息按钮 被点击
    /// </summary>
    private void MessageSend_Click()
    {
        QCMessageManager.instance.Dispatch(QFriendDataMediator.SENDMESSAGE_CLICK, null, QFriendDataMediator.NAME);
    }

    /// <summary>
    /// Sends DEMOMODE_CLICK, which the mediator forwards to "QFriendDataCommand" like the other
    /// clicks.
    /// </summary>
    private void DemoMode_Click()
    {
        QCMessageManager.instance.Dispatch(QFriendDataMediator.DEMOMODE_CLICK, null, QFriendDataMediator.NAME);
    }
}
