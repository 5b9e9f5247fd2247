// 分享给好友的Mediator;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
/// <summary>
/// Connects the friend-selection page to ShareToSelectFriendCommand: clicks dispatched by the page
/// arrive here and are forwarded as a ShareToSelectFriendCommand.NAME notification whose type is
/// the original click constant, while DATA_CHANGE and view-enter drive the page directly.
/// </summary>
public class ShareToSelectFriendMediator : Mediator
{
    public new const string NAME = "ShareToSelectFriendMediator";

    /// <summary>
    /// Each value begins with the mediator's name, and the same strings are reused as the
    /// notification type when a click is forwarded to the command.
    /// </summary>
    public const string BACK = "ShareToSelectFriendMediatorbackaddqifriend";
    public const string SEARCH_CLICK = "ShareToSelectFriendMediatorsearch_click";
    public const string ALL_CLICK = "ShareToSelectFriendMediatorall_click";
    public const string QCHOME_CLICK = "ShareToSelectFriendMediatorqchome_click";
    public const string QFRIEND_CLICK = "ShareToSelectFriendMediatorqfriend_click";
    public const string PASSENGERFLOW_CLICK = "ShareToSelectFriendMediatorpassengerflow_click";
    public const string SELECTFRIEND_CLICK = "ShareToSelectFriendMediatorselectfriend_click";
    public const string DATA_CHANGE = "ShareToSelectFriendMediatordata_change";
    public const string INITDATA = "ShareToSelectFriendMediatorinitdata";

    private static Dictionary<string, int> mediatorCnt;

    public ShareToSelectFriendMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }
    /// <summary>
    /// 敲事件响应;
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        // Only names returned here reach HandleNotification, so a new click constant must be added
        // both here and in the switch below.
        return new List<string>()
        {
            //页面Mediator;
            BACK,
            SEARCH_CLICK,
            ALL_CLICK,
            QCHOME_CLICK,
            QFRIEND_CLICK,
            PASSENGERFLOW_CLICK,
            SELECTFRIEND_CLICK,
			//通知View更新事件
			DATA_CHANGE,

            //Ui接受该通知,Ui刷新数据请求响应;
            (UIViewBase.EVENT_VIEW_ENTER),
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            // BACK and SEARCH_CLICK are only forwarded with a null body; the view is not touched.
            case BACK:
                this.SendNotification(ShareToSelectFriendCommand.NAME, null, ShareToSelectFriendMediator.BACK);
                break;
            case SEARCH_CLICK:
                this.SendNotification(ShareToSelectFriendCommand.NAME, null, ShareToSelectFriendMediator.SEARCH_CLICK);
                break;
            // Tab clicks restyle the tab buttons on the page first, then forward the same constant
            // as the command's notification type.
            case ALL_CLICK:
                view.ReshTab(ShareToSelectFriendMediator.ALL_CLICK);
                this.SendNotification(ShareToSelectFriendCommand.NAME, null, ShareToSelectFriendMediator.ALL_CLICK);
                break;
            case QCHOME_CLICK:
                view.ReshTab(ShareToSelectFriendMediator.QCHOME_CLICK);
                this.SendNotification(ShareToSelectFriendCommand.NAME, null, ShareToSelectFriendMediator.QCHOME_CLICK);
                break;
            case QFRIEND_CLICK:
                view.ReshTab(ShareToSelectFriendMediator.QFRIEND_CLICK);
                this.SendNotification(ShareToSelectFriendCommand.NAME, null, ShareToSelectFriendMediator.QFRIEND_CLICK);
                break;
            case PASSENGERFLOW_CLICK:
                view.ReshTab(ShareToSelectFriendMediator.PASSENGERFLOW_CLICK);
                this.SendNotification(ShareToSelectFriendCommand.NAME, null, ShareToSelectFriendMediator.PASSENGERFLOW_CLICK);
                break;
            case SELECTFRIEND_CLICK:
                // The body is the friend id passed from the page's SelectFriend_Click, forwarded
                // unchanged.
                this.SendNotification(ShareToSelectFriendCommand.NAME, notification.Body, ShareToSelectFriendMediator.SELECTFRIEND_CLICK);
                break;
            case DATA_CHANGE:
                // The body must be a QiFriendsVO; the page rebuilds its whole list from it.
                view.SetData(notification.Body);
                break;
            case (UIViewBase.EVENT_VIEW_ENTER):
                // View-enter is acted on only when its type equals this mediator's NAME; other
                // types are ignored.
                if (NAME == notification.Type)
                {
                    view.Init();
                }
                break;
        }
    }
    /// <summary>
    /// Uses an as cast, so the view calls above need the view component to be a
    /// ShareToSelectFriendPage.
    /// </summary>
    public ShareToSelectFriendPage view { get { return ViewComponent as ShareToSelectFriendPage; } }
}
