/*
 * Share confirmation popup. Awake finds the Cancle and Demo buttons under Content, and Start wires
 * them to dispatch CANCLE_CLICK and DEMO_CLICK with no body, tagged with DemoShareMediator.NAME.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using EnhancedUI;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;

/// <summary>
/// 选取好友界面
/// </summary>
public class DemoSharePage : UIViewBase
{
    public new const string NAME = "DemoShare";

    Button Cancle_Btn;
    Button Demo_Btn;

    public DemoSharePage() { }

    public void Awake()
    {
        useHistory = false;

        Cancle_Btn = transform.Find("Content/Cancle").GetComponent<Button>();
        Demo_Btn = transform.Find("Content/Demo").GetComponent<Button>();
   



    }

    public void Start()
    {
        // These checks only skip a child that has no Button; a missing child path already fails in
        // Awake.
        if (Cancle_Btn != null)
        {
            Cancle_Btn.onClick.AddListener(() => { Cancle_Click(); });
        }
        if (Demo_Btn != null)
        {
            Demo_Btn.onClick.AddListener(() => { Demo_Click(); });
        }

     
    }

    public override void Init()
    {
      

    }

    public override void SetData(object data)
    {


    }

    /// <summary>
    /// 取消
    /// </summary>
    void Cancle_Click()
    {
        QCMessageManager.instance.Dispatch(DemoShareMediator.CANCLE_CLICK, null, DemoShareMediator.NAME);
    }
    /// <summary>
    /// 确定
    /// </summary>
    void Demo_Click()
    {
        // No friend is attached; the command uses the one already stored in DemoShareProxy.
        QCMessageManager.instance.Dispatch(DemoShareMediator.DEMO_CLICK, null, DemoShareMediator.NAME);
    }
}
