/*
 * Bridges the search page and DemoToSelectSearchCommand. The page dispatches clear, cancel, input
 * and selection messages. Clear is handled here by emptying the input field, while cancel, input
 * and selection are sent on to the command with the original name as the notification type.
 * DATA_CHANGE goes the other way and carries results from the command to view.SetData.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// Demo选择对话人Mediator
/// </summary>
public class DemoToSelectSearchMediator : Mediator
{
    #region 命名
    /// <summary>
    /// 中介对象名称
    /// </summary>
    public new const string NAME = "DemoToSelectSearchMediator";
    /// <summary>
    /// 清除按钮事件
    /// </summary>
    public const string CLEAR_CLICK="DemoToSelectSearchMediatorclear_click";
    /// <summary>
    /// 取消按钮事件
    /// </summary>
    public const string CANCLE_CLICK = "DemoToSelectSearchMediatorcancle_click";
    /// <summary>
    /// 搜索输入
    /// </summary>
    public const string SEARCH_INPUT = "DemoToSelectSearchMediatorsearch_input";
    /// <summary>
    /// 数据改变
    /// </summary>
    public const string DATA_CHANGE = "DemoToSelectSearchMediatordata_change";
    /// <summary>
    /// 选择好友事件
    /// </summary>
    public const string SELECTFRIEND_CLICK = "DemoToSelectSearchMediatorselectfriend_click";
    #endregion


    public DemoToSelectSearchMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName,viewComponent)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        // HandleNotification only receives these five names, so any new case must also be added
        // here.
        return new List<string>() { CLEAR_CLICK,CANCLE_CLICK,SEARCH_INPUT,DATA_CHANGE, SELECTFRIEND_CLICK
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
                SendNotification(DemoToSelectSearchCommand.NAME, null, CANCLE_CLICK);
                break;
            case SEARCH_INPUT:
                    SendNotification(DemoToSelectSearchCommand.NAME, notification.Body, SEARCH_INPUT);
                break;
            case SELECTFRIEND_CLICK:
                SendNotification(DemoToSelectSearchCommand.NAME, notification.Body, SELECTFRIEND_CLICK);
                break;
            case DATA_CHANGE:
                // The body is a List<QiFriend> from the command, or null, which SetData shows as
                // empty.
                view.SetData(notification.Body);
                break;
        }
    }

   
    /// <summary>
    /// Null if no view component was given or if it isn't a DemoToSelectSearchPage.
    /// </summary>
    public DemoToSelectSearchPage view
    {
        get
        {
            return ViewComponent as DemoToSelectSearchPage;
        }
    }

}
