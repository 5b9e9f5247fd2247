/*
 * Builds the share popup. Awake finds the controls and fills the validity dropdown, and Start
 * hooks each control to a dispatch through QCMessageManager named by a SharePopMediator constant.
 * OnEnable resets the visible state each time the popup appears. The page holds no share data; its
 * only state is the toggle counter that chooses the share button's sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using RALNOZA;
using UnityEngine.UI;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
/// <summary>
/// UI视图
/// </summary>
public class SharePopPage : UIViewBase
{
    //场景名
    public const string NAME = "SharePop";
    private Button Share_Btn;
    private Dropdown Validity_Drop;
    private Button Send_Btn;
    private Button Cancle_Btn;
    private string[] Timedatas;

    private InputField Input;
    /// <summary>
    /// 第一步 调用框架、组建绑定的方法实例
    /// </summary>
    public void Awake()
    {
        useHistory=false;
        Share_Btn=transform.Find("BackGround/Center/Share").GetComponent<Button>();
        Validity_Drop=transform.Find("BackGround/Validity/Time").GetComponent<Dropdown>();
        Send_Btn=transform.Find("BackGround/Down/Send").GetComponent<Button>();
        Cancle_Btn=transform.Find("BackGround/Down/Cancle").GetComponent<Button>();
        Input=transform.Find("BackGround/Input/InputField").GetComponent<InputField>();
        // The order must match SharePopProxy's day table, because the dropdown index is sent
        // unchanged: index 3 means 7 days in both.
        Timedatas=new string[]{"1天","3天","5天","7天","10天","15天"};
        List<Dropdown.OptionData>  list=new List<Dropdown.OptionData>();
        for(int i=0;i<Timedatas.Length;i++)
        {
             Dropdown.OptionData d=new Dropdown.OptionData(Timedatas[i]);
             list.Add(d);
        }
        Validity_Drop.AddOptions(list);      
        // The caption shows the first entry until another is picked.
        Validity_Drop.captionText.text=Timedatas[0];
    }

    /// <summary>
    /// 第二步 设置界面按钮点击
    /// </summary>
    public void Start()
    {
        if (Share_Btn != null)
        {
            Share_Btn.onClick.AddListener(() =>
            {
               Share_Click(); 
            });
        }
         if (Send_Btn != null)
         {
             Send_Btn.onClick.AddListener(() =>
             {
                Send_Click();
             });
         }
         if ( Cancle_Btn != null)
         {
             Cancle_Btn.onClick.AddListener(() =>
             {
                Cancle_Click();
             });
         }
         if ( Validity_Drop != null)
         {
             Validity_Drop.onValueChanged.AddListener((int index) => {
                 DropChange(index);
                 });
         }
        
        DebugConsole.Log(Input.name);
        if( Input != null)
         {               
             // Every edit dispatches the whole current text, which SharePopProxy stores on the
             // first receiver.
             Input.onValueChanged.AddListener((string Says)=>{
                 SayToFriend(Says);
             });
         }
    }
    
    private void OnEnable()
    {
        Input.text=string.Empty;
        // Each showing starts shared for one day, as SharePopProxy.InitData resets its vo and
        // counter.
        state=0;
        // The open sprite goes with state 0, an even count.
        Share_Btn.image.sprite = QCResourceManager.Load<Sprite>("Textrue/qiyoushezhi_button_dakai_default");
        Validity_Drop.value=0;
    }

    /// <summary>
    /// 第三步 调用界面主初始化方法。(继承虚方法 初始化自动调用 )。            
    /// 初始化执行顺序第一。
    /// </summary>
    public override void Init()
    {

    }

    /// <summary>
    /// （重写虚方法）差数据
    /// </summary>
    public override void SetData(object data)
    {
    }

    private int state=0;
    /// <summary>
    /// Each call advances the counter; even counts show the open sprite and odd counts the closed
    /// one, so the first click gives 1 and the closed sprite.
    /// </summary>
    public void ReshShareState()
    {
        state=state+1;
        if(state%2==0)
        {
            Share_Btn.image.sprite = QCResourceManager.Load<Sprite>("Textrue/qiyoushezhi_button_dakai_default");
        }
        else
        {
            Share_Btn.image.sprite =  QCResourceManager.Load<Sprite>("Textrue/qiyoushezhi_button_guanbi_default");
        }
    }

    /// <summary>
    /// The click handlers only dispatch; the state changes when the mediator and command handle the
    /// message.
    /// </summary>
    private void Share_Click()
    {
        QCMessageManager.instance.Dispatch(SharePopMediator.SHARE_CLICK, null, SharePopMediator.NAME);
        return;
    }

    private void Send_Click()
    {
        QCMessageManager.instance.Dispatch(SharePopMediator.SEND_CLICK, null, SharePopMediator.NAME);
        return;
    }

    private void Cancle_Click()
    {
        QCMessageManager.instance.Dispatch(SharePopMediator.CANCLE_CLICK, null, SharePopMediator.NAME);
    }

    private void DropChange(int index)
    {
        QCMessageManager.instance.Dispatch(SharePopMediator.VALIDITY_DROP, index, SharePopMediator.NAME);
    }

    private void SayToFriend(string sayvalue)
    {
        QCMessageManager.instance.Dispatch(SharePopMediator.SATTOFRIEND, sayvalue, SharePopMediator.NAME);
    }
}
