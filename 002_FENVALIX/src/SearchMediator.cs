/*
 * Turns search-page events into work for a "SearchCommand" notification and pushes result data
 * back to the page. Clear and data-change are handled here on the view. Cancel, typed input and
 * the three row clicks are forwarded with the original event name as the notification type, so the
 * command can tell them apart by type alone.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

/// <summary>
/// 聊天搜索页面
/// </summary>
public class SearchMediator : Mediator
{
    /// <summary>
    /// Uses new to hide the base Mediator NAME with this mediator's own registration name.
    /// </summary>
    public new const string NAME = "SearchMediator";
    public const string CLEAR_CLICK = "SearchMediatorclear_click";                      //清除
    public const string CANCLE_CLICK = "SearchMediatorcancle_click";                    //取消
    public const string SEARCH_INPUT = "SearchMediatorsearch_input";                    //输入
    public const string DATA_CHANGE = "SearchMediatordata_change";
    public const string QIFRIENDIMAGE_CLICK = "SearchMediatorqifriendimage_click";
    public const string QIFRIENDMESSAGE_CLICK = "SearchMediatorqifriendmessage_click";
    public const string ROUNDANY_CLICK = "SearchMediatorroundany_click";

    public SearchMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) { }

    public SearchPage view
    {
        get { return ViewComponent as SearchPage; }
    }

    #region 命令
    /// <summary>
    /// Only names listed here reach HandleNotification. DATA_CHANGE is listed so that search
    /// results can come back to the page.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            CLEAR_CLICK,
            CANCLE_CLICK,
            SEARCH_INPUT,
            QIFRIENDIMAGE_CLICK,
            QIFRIENDMESSAGE_CLICK,
            ROUNDANY_CLICK,
            DATA_CHANGE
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
                // Cancel carries no payload, so the body is null.
                SendNotification("SearchCommand", null, CANCLE_CLICK);
                break;
            case SEARCH_INPUT:
                // The body is the full text of the input field, passed on unchanged.
                SendNotification("SearchCommand", notification.Body, SEARCH_INPUT);
                break;
            case QIFRIENDIMAGE_CLICK:
                SendNotification("SearchCommand", notification.Body, QIFRIENDIMAGE_CLICK);
                break;
            case QIFRIENDMESSAGE_CLICK:
                SendNotification("SearchCommand", notification.Body, QIFRIENDMESSAGE_CLICK);
                break;
            case ROUNDANY_CLICK:
                SendNotification("SearchCommand", notification.Body, ROUNDANY_CLICK);
                break;
            case DATA_CHANGE:
                // Hands the body to SearchPage.SetData, which rebuilds the list; a null body
                // empties it.
                view.SetData(notification.Body);
                break;
        }
    }
    #endregion
}
