/*
 * Declares the delete-friend notification names and turns the popup's confirm and cancel clicks
 * into DeleteFriendCommand notifications, with the click name as the Type the command switches on.
 * It also lists DATA_CHANGE and DELETESUCCESS, but they fall through to default here. The command
 * handles those Types only when they arrive addressed to DeleteFriendCommand.NAME.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
///删除好友
/// </summary>
public class DeleteFriendMediator : Mediator
{
    public new const string NAME = "DeleteFriendMediator";
    /// <summary>
    /// 确定 (需要有参数 如果是二期 需要 account. teamid 三期 需要  account. 单个聊天 )
    /// </summary>
    public const string ENTER_CLICK = "DeleteFriendMediatorenter_click";

    /// <summary>
    /// 取消
    /// </summary>
    public const string CANCLE_CLICK = "DeleteFriendMediatorcancle_click";

    /// <summary>
    /// 删除成功
    /// </summary>
    public const string DELETESUCCESS = "DeleteFriendMediatordeletesuccess";

    /// <summary>
    /// 数据处理
    /// </summary>
    public const string DATA_CHANGE = "DeleteFriendMediatordata_change";


    public DeleteFriendMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {

    }

    /// <summary>
    /// PureMVC delivers only names listed here to HandleNotification, so a new click name must be
    /// added both here and in the switch.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
      {
            ENTER_CLICK,
            CANCLE_CLICK,
            DATA_CHANGE,
            DELETESUCCESS
        };
    }

    public override void HandleNotification(INotification notification)
    {
        string nName = notification.Name;

        switch (nName)
        {


            case ENTER_CLICK:

                // The body is dropped; the command reads the friend to delete from
                // DeleteFriendProxy instead.
                SendNotification(DeleteFriendCommand.NAME, null, ENTER_CLICK); break;
            case CANCLE_CLICK:

                SendNotification(DeleteFriendCommand.NAME, null, CANCLE_CLICK); break;

            default:
                break;
        }
    }

    /// <summary>
    /// 获取视图
    /// </summary>
    public DeleteFriendPage view
    {
        get
        {
            return ViewComponent as DeleteFriendPage;
        }
    }
}
