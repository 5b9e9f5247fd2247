/*
 * Mediator for the start page with an empty interest list, so it receives no notifications and
 * HandleNotification has no cases. StartCommand retrieves it by NAME and stops if it is missing,
 * so it only needs to be registered.
 */
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;

using PureMVC.Interfaces;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Main;
using UnityEngine.SceneManagement;
using RALNOZA.Core.Manager.Resource;

public class StartMediator : Mediator
{
    #region UI
    public new StartPage view
    {
        get { return this.ViewComponent as StartPage; }
    }
    #endregion

    #region 构造函数
    public new const string NAME = "StartMediator";
    /// <summary>
    /// 构造函数
    /// </summary>
    public StartMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }
    #endregion

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>()
        {
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
        }
    }
}
