/*
 * Forwards the order page's two button events to MyOrderCommand. It registers for the back click
 * and the 4D floor-plan click. Each one is re-sent as a "MyOrderCommand" notification with a null
 * body and the original name as the type. The view property exposes the view component as a
 * MyOrderPage.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 个人信息表中我的订单中介类，处理消息，调用命令类
/// </summary>
public class MyOrderMediator : Mediator
{
    /// <summary>
    /// 名称
    /// </summary>
    public new const string NAME = "MyOrderMediator";

    /// <summary>
    /// 返回按钮事件
    /// </summary>
    public const string MYORDER_BACKBTN_CLICK = "myorder_backbtn_click";

    /// <summary>
    /// 4D户型丁菜点击
    /// </summary>
    public const string MYORDER_HOTELDOWNLOADBTN_CLICK = "myorder_hoteldownloadbtn_click";

    /// <summary>
    /// 个人信息表中我的订单中介类构造函数
    /// </summary>
    public MyOrderMediator(string mediatorName = null, object viewComponent = null)
    : base(mediatorName, viewComponent) {}

    /// <summary>
    /// 列表通知兴趣
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        // Each name listed here must have a matching case in HandleNotification, or it is received
        // and then ignored.
        return new List<string>()
        {
            MYORDER_BACKBTN_CLICK,
            MYORDER_HOTELDOWNLOADBTN_CLICK
        };
    }

    /// <summary>
    /// 处理通知
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        // Branches on Name; the command later branches on the Type set here.
        switch (notification.Name)
        {
            case MYORDER_BACKBTN_CLICK:
                SendNotification("MyOrderCommand", null, MYORDER_BACKBTN_CLICK);
                break;
            case MYORDER_HOTELDOWNLOADBTN_CLICK:
                SendNotification("MyOrderCommand", null, MYORDER_HOTELDOWNLOADBTN_CLICK);
                break;
        }
    }

    public MyOrderPage view
    {
        get
        {
            // The cast yields null when the view component is not a MyOrderPage.
            return ViewComponent as MyOrderPage;
        }
    }
}
