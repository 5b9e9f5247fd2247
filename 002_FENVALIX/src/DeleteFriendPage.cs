/*
 * Popup view for deleting a friend. Awake finds the cancel and confirm buttons under Content.
 * Start wires them to dispatch CANCLE_CLICK or ENTER_CLICK with no body, tagged with the
 * mediator's name.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using EnhancedUI;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;

/// <summary>
///删除好友
/// </summary>
public class DeleteFriendPage : UIViewBase
{
    public const string NAME = "DeleteFriend";

    Button Cancle_Btn;
    Button Enter_Btn;
    public DeleteFriendPage() { }

    public void Awake()
    {
        useHistory = false;

        Cancle_Btn = transform.Find("Content/Cancle").GetComponent<Button>();
        // The confirm button is the child named Demo.
        Enter_Btn = transform.Find("Content/Demo").GetComponent<Button>();

    }

    public void Start()
    {
        // These checks only skip a child that exists without a Button; a missing child path
        // already fails in Awake.
        if (Cancle_Btn != null)
        {
            Cancle_Btn.onClick.AddListener(() => { Cancle_Click(); });
        }
        if (Enter_Btn != null)
        {
            Enter_Btn.onClick.AddListener(() => { Demo_Click(); });
        }
    }

    public override void Init()
    {

    }

    /// <summary>
    /// The data is ignored; the popup shows nothing specific to the friend.
    /// </summary>
    public override void SetData(object data)
    {


    }

    /// <summary>
    /// 取消
    /// </summary>
    void Cancle_Click()
    {
        QCMessageManager.instance.Dispatch(DeleteFriendMediator.CANCLE_CLICK, null, DeleteFriendMediator.NAME);
    }
    /// <summary>
    /// 确定
    /// </summary>
    void Demo_Click()
    {
        // No friend id is sent; the command takes it from DeleteFriendProxy.
        QCMessageManager.instance.Dispatch(DeleteFriendMediator.ENTER_CLICK, null, DeleteFriendMediator.NAME);
    }
}
