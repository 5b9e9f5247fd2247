/*
 * Connects the address book friend page to its command. It subscribes to the page's action names
 * and forwards each one as AddressBookFriendCommand, with the action as the notification type. Tab
 * actions first update the page's tabs. DATA_CHANGE is the only reply path, and its body goes
 * straight to the page.
 */
using System.Collections.Generic;
using PureMVC.Patterns;

public class AddressBookFriendMediator : Mediator
{
    public new const string NAME = "AddressBookFriendMediator";
    public const string BACK = "AddressBookFriendMediatorbackaddqifriend";
    public const string SEARCH_CLICK = "AddressBookFriendMediatorsearch_click";
    public const string ALL_CLICK = "AddressBookFriendMediatorall_click";
    public const string QCHOME_CLICK = "AddressBookFriendMediatorqchome_click";
    public const string QFRIEND_CLICK = "AddressBookFriendMediatorqfriend_click";
    public const string PASSENGERFLOW_CLICK = "AddressBookFriendMediatorpassengerflow_click";
    public const string ADDFRIEND_CLICK = "AddressBookFriendMediatoraddfriend_click";
    /// <summary>
    /// DATA_CHANGE is both the command's refresh action type and the name of the result
    /// notification this mediator listens for.
    /// </summary>
    public const string DATA_CHANGE = "AddressBookFriendMediatordata_change";


    public AddressBookFriendMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }

    public AddressBookFriendPage view
    {
        get
        {
            // This is null when the view component is not an AddressBookFriendPage.
            return (ViewComponent as AddressBookFriendPage);
        }
    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>(){
            BACK,
            SEARCH_CLICK,
            ALL_CLICK,QCHOME_CLICK,QFRIEND_CLICK,PASSENGERFLOW_CLICK,ADDFRIEND_CLICK,
            DATA_CHANGE
        };
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        switch (notification.Name)
        {
            case BACK:
                SendNotification(AddressBookFriendCommand.NAME, null, BACK);
                break;
            case SEARCH_CLICK://搜索按钮点击
                SendNotification(AddressBookFriendCommand.NAME, null, SEARCH_CLICK);
                break;
            case ALL_CLICK://全部
                // The tab highlight changes before the command runs, so the tab switches even when
                // the command returns early.
                view.ReshTab(ALL_CLICK);
                SendNotification(AddressBookFriendCommand.NAME, null, ALL_CLICK);
                break;
            case QCHOME_CLICK://琦房
                view.ReshTab(QCHOME_CLICK);
                SendNotification(AddressBookFriendCommand.NAME, null, QCHOME_CLICK);
                break;
            case QFRIEND_CLICK://琦友
                view.ReshTab(QFRIEND_CLICK);
                SendNotification(AddressBookFriendCommand.NAME, null, QFRIEND_CLICK);
                break;
            case PASSENGERFLOW_CLICK://琦商
                view.ReshTab(PASSENGERFLOW_CLICK);
                SendNotification(AddressBookFriendCommand.NAME, null, PASSENGERFLOW_CLICK);
                break;
            case ADDFRIEND_CLICK://添加好友点击
                // Only this action forwards its body, which the command reads as a user id.
                SendNotification(AddressBookFriendCommand.NAME, notification.Body, ADDFRIEND_CLICK);
                break;
            case DATA_CHANGE://刷新数据
                // Body is the AddressBookFriendVO that the command built.
                view.SetData(notification.Body);
                break;
        }
    }
}
