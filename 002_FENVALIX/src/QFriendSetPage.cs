/*
 * Settings page for one friend, with two on/off switches and back, remarks and delete buttons.
 * SetData copies isCome and showMessage from a BackQiFriendDataVO into two ints, and ReshUI picks
 * the open or closed sprite for each switch from them. ChangeDrop and ChangeShowMessage flip one
 * value, redraw, and write it into AppProxy.instance.backqfriend, where the command reads it when
 * saving. Clicks only dispatch QFriendSetMediator constants, and the mediator decides whether to
 * call back into the page or forward to the command.
 */
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using UnityEngine.UI;
using UnityEngine;
/// <summary>
/// 琦友设置界面
/// </summary>
public class QFriendSetPage : UIViewBase
{

    public new const string NAME = "QFriendSet";
     
    /// <summary>
    /// 返回按钮
    /// </summary>
    private Button Back_Btn;
    /// <summary>
    /// 备注设置按钮
    /// </summary>
    private Button Remarks_Btn;
    /// <summary>
    /// 接受添加按钮
    /// </summary>
    private Button Drop_Btn;
    /// <summary>
    /// 展示消息条按钮
    /// </summary>
    private Button ShowMessage_Btn;
    /// <summary>
    /// 删除按钮
    /// </summary>
    private Button Delete_Btn;
    
    /// <summary>
    /// 是否允许加好友？ 0 不允许  1允许
    /// </summary>
    private int Iscome;
    /// <summary>
    /// 是否显示消息？
    /// </summary>
    private int IsShowMessage;

    /// <summary>
    /// 开启精灵
    /// </summary>
    private Sprite Opensprite;
    /// <summary>
    /// 关闭精灵
    /// </summary>
    private Sprite Cloesesprite;

    /// <summary>
    /// The paths must match the prefab, because a missing child makes Find return null and
    /// GetComponent then throws.
    /// </summary>
    private void Awake()
    {
        
        //返回按钮
        this.Back_Btn = this.transform.Find("Over/Title/Back").GetComponent<Button>();
        //备注设置按钮
        this.Remarks_Btn = this.transform.Find("Over/Remarks").GetComponent<Button>();
        //接受添加按钮
        this.Drop_Btn = this.transform.Find("Over/State/Drop").GetComponent<Button>();
        //展示消息条按钮
        this.ShowMessage_Btn = this.transform.Find("Over/ShowMessage/State").GetComponent<Button>();
        //删除按钮
        this.Delete_Btn = this.transform.Find("Delete").GetComponent<Button>();

        // Both sprites are loaded once here and shared by every ReshUI call.
        this.Opensprite = QCResourceManager.Load<Sprite>("Textrue/qiyoushezhi_button_dakai_default");
        this.Cloesesprite = QCResourceManager.Load<Sprite>("Textrue/qiyoushezhi_button_guanbi_default");
    }


    /// <summary>
    /// Listeners are attached after Awake has found the buttons, and any button that was not found
    /// is skipped.
    /// </summary>
    public  void Start()
    {
        if (this.Back_Btn != null)
        {
            this.Back_Btn.onClick.AddListener(() => { Back_Click(); });
        }

        if (this.Remarks_Btn != null)
        {
            this.Remarks_Btn.onClick.AddListener(() => { Remarks_Click(); });
        }

        if (this.Drop_Btn != null)
        {
            this.Drop_Btn.onClick.AddListener(() => { Drop_Click(); });
        }

        if (this.ShowMessage_Btn != null)
        {
            this.ShowMessage_Btn.onClick.AddListener(() => { ShowMessage_Click(); });
        }
        if (this.Delete_Btn != null)
        {
            this.Delete_Btn.onClick.AddListener(() => { Delete_Click(); });
        }
    }

    public void ChangeDrop()
    {
        // Adding one and taking the remainder by 2 swaps 0 and 1. A stray value from SetData also
        // collapses, so 5 becomes 6 and then 0.
        this.Iscome++;
        this.Iscome %= 2;
        this.ReshUI();
        // The new value is written into the shared record after the redraw, so the later
        // back-click save sends what the user now sees.
        AppProxy.instance.backqfriend.isCome = this.Iscome;
    }

    public void ChangeShowMessage()
    {
        this.IsShowMessage++;
        this.IsShowMessage %= 2;
        this.ReshUI();
        AppProxy.instance.backqfriend.showMessage = this.IsShowMessage;
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    public override void Init()
    {
        
    }

    /// <summary>
    /// 设置界面显示的数据
    /// </summary>
    /// <param name="data"></param>
    public override void SetData(object data)
    {
        // The as cast gives null for any other type, and reading vo.isCome then throws.
        BackQiFriendDataVO vo = data as BackQiFriendDataVO;


        // Any toggles not yet saved are overwritten by the incoming record.
        this.Iscome = vo.isCome;
        this.IsShowMessage = vo.showMessage;
        this.ReshUI();
    }

    /// <summary>
    /// The two switches use opposite conventions. Iscome 0 shows the closed sprite, while
    /// IsShowMessage 1 shows the closed sprite, so Iscome 1 with IsShowMessage 1 shows Drop open
    /// and ShowMessage closed.
    /// </summary>
    private void ReshUI()
    {
        DebugConsole.Log(this.Iscome);
        if (this.Iscome == 0)
        {

            this.Drop_Btn.transform.GetComponent<Image>().sprite = this.Cloesesprite;
        }
        else
        {
          
            this.Drop_Btn.transform.GetComponent<Image>().sprite = this.Opensprite;
        }

        if (this.IsShowMessage == 1)
        {

            this.ShowMessage_Btn.transform.GetComponent<Image>().sprite = this.Cloesesprite;
        }
        else
        {
            this.ShowMessage_Btn.transform.GetComponent<Image>().sprite = this.Opensprite;
        }
    }


    /// <summary>
    /// 返回按钮 被点击
    /// </summary>
    private void Back_Click()
    {
        // Each click sends the mediator's NAME as the type. The mediator matches only on the
        // constant name.
        QCMessageManager.instance.Dispatch(QFriendSetMediator.BACK_CLICK, null, QFriendSetMediator.NAME);
    }

    /// <summary>
    /// 备注按钮 被点击 
    /// </summary>
    private void Remarks_Click()
    {
        QCMessageManager.instance.Dispatch(QFriendSetMediator.REMARKS_CLICK, null, QFriendSetMediator.NAME);
    }

    /// <summary>
    /// 接受添加按钮 被点击
    /// </summary>
    private void Drop_Click()
    {
        QCMessageManager.instance.Dispatch(QFriendSetMediator.DROP_CLICK, null, QFriendSetMediator.NAME);
    }

    /// <summary>
    /// 展示消息设置 被点击
    /// </summary>
    private void ShowMessage_Click()
    {
        QCMessageManager.instance.Dispatch(QFriendSetMediator.SHOWMESSAGE_CLICK, null, QFriendSetMediator.NAME);
    }  
    /// <summary>
    ///删除 被点击
    /// </summary>
    private void Delete_Click()
    {
        QCMessageManager.instance.Dispatch(QFriendSetMediator.DELETE_CLICK, null, QFriendSetMediator.NAME);
    }
}
