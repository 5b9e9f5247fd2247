/*
 * Relays the select-friend page's UI notifications to "DToSelectFriendCommand". The original
 * notification name travels as the type, so one command can branch on it. Tab clicks first call
 * the page's ReshTab with the same name and then forward. Data changes go straight to the page's
 * SetData. The enter event initialises the page and forwards its body.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class DToSelectFriendMediator : Mediator
{
    /// <summary>
    /// Hides the base NAME. Its value is what view_enter_event's type is compared against.
    /// </summary>
    public new const string NAME = "DToSelectFriendMediator";

    //返回按钮
    public const string BACK = "DToSelectFriendMediatorbackaddqifriend";

    public const string SEARCH_CLICK = "DToSelectFriendMediatorsearch_click";

    public const string ALL_CLICK = "DToSelectFriendMediatorall_click";

    public const string QCHOME_CLICK = "DToSelectFriendMediatorqchome_click";
    
    public const string QFRIEND_CLICK ="DToSelectFriendMediatorqfriend_click";

    public const string PASSENGERFLOW_CLICK = "DToSelectFriendMediatorpassengerflow_click";
    
    public const string SELECTFRIEND_CLICK = "DToSelectFriendMediatorselectfriend_click";

    public const string DATA_CHANGE = "DToSelectFriendMediatordata_change";



    public DToSelectFriendMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }
    public override IList<string> ListNotificationInterests()
    {
        // Only names listed here reach HandleNotification, so a new constant must also be added
        // here.
        return new List<string>()
        {
            BACK,SEARCH_CLICK,ALL_CLICK,QCHOME_CLICK,QFRIEND_CLICK,PASSENGERFLOW_CLICK,
            SELECTFRIEND_CLICK,DATA_CHANGE,"view_enter_event"
        };
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case BACK:
                SendNotification("DToSelectFriendCommand",null,BACK);
                break;
            case SEARCH_CLICK:
                SendNotification("DToSelectFriendCommand",null,SEARCH_CLICK);
                break;
            case ALL_CLICK:
                view.ReshTab(ALL_CLICK);
                SendNotification("DToSelectFriendCommand",null,ALL_CLICK);
                break;
            case QCHOME_CLICK:
                view.ReshTab(QCHOME_CLICK);
                SendNotification("DToSelectFriendCommand",null,QCHOME_CLICK);
                break;
            case QFRIEND_CLICK:
                view.ReshTab(QFRIEND_CLICK);
                SendNotification("DToSelectFriendCommand",null,QFRIEND_CLICK);
                break;
            case PASSENGERFLOW_CLICK:
                view.ReshTab(PASSENGERFLOW_CLICK);
                SendNotification("DToSelectFriendCommand",null,PASSENGERFLOW_CLICK);
                break;
            case SELECTFRIEND_CLICK:
                // The body is passed on unchanged as the command's body.
                SendNotification("DToSelectFriendCommand",notification.Body,SELECTFRIEND_CLICK);
                break;
            case DATA_CHANGE:
                view.SetData(notification.Body);
                break;
            case "view_enter_event":
                // The view is initialised only when this mediator is the one being entered. A
                // non-null body is forwarded only for that same type.
                if(notification.Type == NAME)
                {
                    view.Init();
                }
                if(notification.Type == NAME && notification.Body != null)
                SendNotification("DToSelectFriendCommand",notification.Body,"view_enter_event");
                break;
        }
    }

    /// <summary>
    /// Yields null when the view component is not a DToSelectFriendPage, so every view call above
    /// needs that page set.
    /// </summary>
    public DToSelectFriendPage view
    {
        get { return ViewComponent as DToSelectFriendPage; }
    }
}
