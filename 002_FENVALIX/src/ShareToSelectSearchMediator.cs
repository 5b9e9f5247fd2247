/*
 * Routes events between ShareToSelectSearchPage and ShareToSelectSearchCommand. The page
 * dispatches these names through QCMessageManager. Clear and data-change are handled here by
 * calling the view directly. Cancel, search input and friend selection are re-sent to the
 * command's NAME, with the original event name as the notification type so the command can branch
 * on it.
 */
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;

public class ShareToSelectSearchMediator : Mediator
{
    #region UI
    public new ShareToSelectSearchPage view
    {
        get { return this.ViewComponent as ShareToSelectSearchPage; }
    }
    #endregion

    #region Constructor
    public const string NAME = "ShareToSelectSearchMediator";
    /// <summary>
    /// Each event name is prefixed with NAME, so these strings stay distinct from other mediators'
    /// short names such as "enter_click".
    /// </summary>
    public const string CLEAR_CLICK = NAME + "clear_click";
    public const string CANCLE_CLICK = NAME + "cancle_click";
    public const string SEARCH_INPUT = NAME + "search_input";
    public const string DATA_CHANGE = NAME + "data_change";
    public const string SELECTFRIEND_CLICK = NAME + "selectfriend_click";
    public ShareToSelectSearchMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }
    #endregion

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>()
        {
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
                // Cancel carries no body; search and select forward the page's string (the input
                // text or friend id) unchanged.
                SendNotification(ShareToSelectSearchCommand.NAME, null, CANCLE_CLICK);
                break;
            case SEARCH_INPUT:
                SendNotification(ShareToSelectSearchCommand.NAME, notification.Body, SEARCH_INPUT);
                break;
            case SELECTFRIEND_CLICK:
                SendNotification(ShareToSelectSearchCommand.NAME, notification.Body, SELECTFRIEND_CLICK);
                break;
            case DATA_CHANGE:
                // The body is expected to be a List<QiFriend>; null empties the list.
                view.SetData(notification.Body);
                break;
        }
    }
}
