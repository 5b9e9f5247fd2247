/*
 * Mediator for the update-check page. It subscribes to no notifications and only exposes its view
 * component typed as CheckUpdatePage.
 */
using UnityEngine;
using System.Collections;
using RALNOZA;
using RALNOZA.Core.Manager;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using System.Collections.Generic;

/// <summary>
/// FileName: CheckUpdateMediator.cs
/// </summary>
public class CheckUpdateMediator : Mediator
{

    public new const string NAME = "CheckUpdateMediator";
    public CheckUpdateMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }

    public CheckUpdatePage view { get { return this.ViewComponent as CheckUpdatePage; } }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string> { };
    }

    public override void HandleNotification(INotification notification)
    {

    }
}
