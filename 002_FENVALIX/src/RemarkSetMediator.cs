/*
 * Routes the remark page's notifications. Back and confirm go on to RemarkSetCommand, while delete
 * and data change are handled directly on the view. For a confirm, the view's Enter runs first, so
 * the remark is saved before the command leaves the page.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class RemarkSetMediator : Mediator
{
    /// <summary>
    /// 用于注册ID使用
    /// </summary>
    public new const string NAME = "RemarkSetMediator";
    public const string BACK_CLICK = "RemarkSetMediatorback_click";
    public const string DELETE_CLICK = "RemarkSetMediatordelete_click";
    public const string ENTER_CLICK = "RemarkSetMediatorenter_click";
    public const string DATA_CHANGE = "RemarkSetMediatordata_change";

    #region Constructors

    public RemarkSetMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }

    #endregion

    #region IMediator Members

    override public IList<string> ListNotificationInterests()
    {
        return new List<string>()
        {
           BACK_CLICK,
           DELETE_CLICK,
           ENTER_CLICK,
           DATA_CHANGE,
        };
    }
    override public void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case BACK_CLICK:
                SendNotification("RemarkSetCommand", null, BACK_CLICK);
                break;
            case DELETE_CLICK:
                // Delete only clears the input field; nothing is sent on.
                view.Cancle();
                break;
            case ENTER_CLICK:
                view.Enter();
                SendNotification("RemarkSetCommand", null, ENTER_CLICK);
                break;
            case DATA_CHANGE:
                // Also receives the DATA_CHANGE that RemarkSetCommand re-sends, which fills the
                // input with the string body.
                view.SetData(notification.Body);
                break;
        }
    }
    #endregion
    #region Services
    #endregion
    #region Handlers
    #endregion
    #region Local

    /// <summary>
    /// Null if the registered view component is not a RemarkSetPage.
    /// </summary>
    public RemarkSetPage view
    {
        get
        {
            return ViewComponent as RemarkSetPage;
        }
    }
    #endregion
}
