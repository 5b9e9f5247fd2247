/*
 * Connects StartGuidePage to StartGuideCommand. The page dispatches ENTER_CLICK or JUMP_CLICK, and
 * this class re-sends each as StartGuideCommand.NAME with the same constant as the type. CHANGE
 * carries a dot number that is passed to the view's ShowSpot. Because the constants are plain
 * unprefixed strings, any other sender using the same text would also reach this handler.
 */
using PureMVC.Patterns;
using System.Collections.Generic;

using PureMVC.Interfaces;
using UnityEngine;
using RALNOZA.Core.Manager;

public class StartGuideMediator : Mediator
{
    #region UI
    public new StartGuidePage view
    {
        get { return this.ViewComponent as StartGuidePage; }
    }
    #endregion

    #region 常量
    public new const string NAME = "StartGuideMediator";
    /// <summary>
    /// Also used as the notification type that StartGuideCommand switches on, so the values must
    /// match in both places.
    /// </summary>
    public const string ENTER_CLICK = "enter_click";
    public const string JUMP_CLICK = "jump_click";

    public const string CHANGE = "change";


    #endregion
    #region 构造函数
    /// <summary>
    /// 构造函数
    /// </summary>
    public StartGuideMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
      
    }

    #endregion


    public override IList<string> ListNotificationInterests()
    {
        return new List<string>()
        {
            ENTER_CLICK,
            JUMP_CLICK,
            CHANGE
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case ENTER_CLICK:
                SendNotification(StartGuideCommand.NAME, null, ENTER_CLICK);
                break;
            case JUMP_CLICK:
                SendNotification(StartGuideCommand.NAME, null, JUMP_CLICK);
                break;
            case CHANGE:
                // The body is converted with ToString and then int.Parse, so a body of 2 or "2"
                // lights the second dot. A body that is not numeric throws.
                view.ShowSpot(int.Parse(notification.Body.ToString()));
                break;


        }
    }
}
