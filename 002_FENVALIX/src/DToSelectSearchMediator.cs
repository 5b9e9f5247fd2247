/*
 * Links the search popup page to DToSelectSearchCommand. Clearing the input and showing new data
 * are done directly on the page. Cancel, search input and friend selection are re-sent to the
 * command with the action name as the notification type, and the body is kept.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class DToSelectSearchMediator : Mediator
{
    public new const string NAME = "DToSelectSearchMediator";
    public const string CLEAR_CLICK = "DToSelectSearchMediatorclear_click";
    public const string CANCLE_CLICK = "DToSelectSearchMediatorcancle_click";
    public const string SEARCH_INPUT = "DToSelectSearchMediatorsearch_input";
    public const string DATA_CHANGE = "DToSelectSearchMediatordata_change";

    public const string SELECTFRIEND_CLICK = "DToSelectSearchMediatorselectfriend_click";
    public DToSelectSearchMediator(string mediatorName = null, object viewComponent = null)
        : base(mediatorName, viewComponent)
    {

    }
    /// <summary>
    /// The mediator only receives the notifications named here; HandleNotification switches over
    /// the same names.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string> {
           CLEAR_CLICK,
           CANCLE_CLICK,
           SEARCH_INPUT,
           DATA_CHANGE,
           SELECTFRIEND_CLICK
        };
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case CLEAR_CLICK:
                view.ClearInput();
                break;
            case CANCLE_CLICK:
                SendNotification(DToSelectSearchCommand.NAME, null,CANCLE_CLICK);
                break;
            case SEARCH_INPUT:
                SendNotification(DToSelectSearchCommand.NAME, notification.Body,SEARCH_INPUT);
                break;
            case SELECTFRIEND_CLICK:
                SendNotification(DToSelectSearchCommand.NAME, notification.Body, SELECTFRIEND_CLICK);
                break;
            case DATA_CHANGE:
                view.SetData(notification.Body);
                break;
            default:
                break;
        }
    }
    public DToSelectSearchPage view
    {
        // The view component cast to the page; it is null if some other type was registered.
        get { return ViewComponent as DToSelectSearchPage; }
    }
}
