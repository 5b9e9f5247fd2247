/*
 * Connects DemoToSelectFriendPage to DemoToSelectFriendCommand. Click notifications are re-sent to
 * the command with the click name as Type, and the four tab clicks first pass the tab name to the
 * page's ReshTab. When a DATA_CHANGE notification arrives carrying a list from the command, the
 * mediator gives the body to the page's SetData instead of forwarding it. A view_enter_event whose
 * Type equals this mediator's name calls the page's Init. INITDATA is declared but not listed
 * among its interests.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using DemoToSelectFriend;

/// <summary>
/// 选取好友拿数据
/// </summary>
public class DemoToSelectFriendMediator : Mediator
{
    public new const string NAME = "DemoToSelectFriendMediator";


    public const string BACK = "DemoToSelectFriendMediatorbackaddqifriend";
    public const string SEARCH_CLICK = "DemoToSelectFriendMediatorsearch_click";

    public const string ALL_CLICK = "DemoToSelectFriendMediatorall_click";

    public const string QCHOME_CLICK = "DemoToSelectFriendMediatorqchome_click";

    public const string QFRIEND_CLICK = "DemoToSelectFriendMediatorqfriend_click";

    /// <summary>
    /// 客流选项
    /// </summary>
    public const string PASSENGERFLOW_CLICK = "DemoToSelectFriendMediatorpassengerflow_click";

    public const string SELECTFRIEND_CLICK = "DemoToSelectFriendMediatorselectfriend_click";


    public const string DATA_CHANGE = "DemoToSelectFriendMediatordata_change";


    public const string INITDATA = "DemoToSelectFriendMediatorinitdata";

    public DemoToSelectFriendMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {

    }

    /// <summary>
    /// view_enter_event is written as a plain string here, so its spelling has to match the
    /// sender's exactly.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
  {
BACK,
SEARCH_CLICK,
ALL_CLICK,
QCHOME_CLICK,
QFRIEND_CLICK,
PASSENGERFLOW_CLICK,
SELECTFRIEND_CLICK,
DATA_CHANGE,
"view_enter_event"
    };
    }

    public override void HandleNotification(INotification notification)
    {
        string nName = notification.Name;

        switch (nName)
        {
            case BACK:
                SendNotification(DemoToSelectFriendCommand.NAME, null, BACK);
                break;
            case SEARCH_CLICK:
                SendNotification(DemoToSelectFriendCommand.NAME, null, SEARCH_CLICK);

                break;

            case ALL_CLICK:
                // Each tab case updates the page with the tab name, then asks the command to
                // filter for it.
                view.ReshTab(ALL_CLICK);
                SendNotification(DemoToSelectFriendCommand.NAME, null, ALL_CLICK);

                break;

            case QCHOME_CLICK:
                view.ReshTab(QCHOME_CLICK);
                SendNotification(DemoToSelectFriendCommand.NAME, null, QCHOME_CLICK);

                break;
            case QFRIEND_CLICK:
                view.ReshTab(QFRIEND_CLICK);

                SendNotification(DemoToSelectFriendCommand.NAME, null, QFRIEND_CLICK);

                break;
            case PASSENGERFLOW_CLICK:
                view.ReshTab(PASSENGERFLOW_CLICK);

                SendNotification(DemoToSelectFriendCommand.NAME, null, PASSENGERFLOW_CLICK);

                break;

            case SELECTFRIEND_CLICK:

                // The body carries the selected friend's id and is passed through unchanged for
                // the command to look up.
                SendNotification(DemoToSelectFriendCommand.NAME, notification.Body, SELECTFRIEND_CLICK);
                break;

            case DATA_CHANGE:
                // DATA_CHANGE is not forwarded: the command sends this name with a QiFriendsVO
                // body for the page to show. The command's own DATA_CHANGE case runs only for a
                // notification sent to DemoToSelectFriendCommand.NAME.
                view.SetData(notification.Body);

                break;

            case "view_enter_event":
                // Enter events sent with any other Type are ignored, so the page is initialised
                // only for its own view.
                if(notification.Type==NAME)
                    view.Init();

                break;
    

            default:
                break;
        }
    }

    /// <summary>
    /// 获取视图
    /// </summary>
    public DemoToSelectFriendPage view
    {
        get
        {
            return ViewComponent as DemoToSelectFriendPage;
        }
    }
}
