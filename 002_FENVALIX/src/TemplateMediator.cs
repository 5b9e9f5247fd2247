/*
 * Skeleton mediator and proxy pair: the mediator lists no notification interests, ignores any
 * notification it receives, and exposes its view component as a TemplatePage.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnityEngine;

public class TemplateMediator : Mediator
{
    /// <summary>
    /// new hides the base constant, so code that refers to Mediator.NAME still gets the base value.
    /// </summary>
    public new const string NAME = "TemplateMediator";

    public TemplateMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>();
    }

    public override void HandleNotification(INotification notification)
    {
    }

    public TemplatePage view
    {
        get
        {
            // Returns null when no view component is set or it is not a TemplatePage.
            return ViewComponent as TemplatePage;
        }
    }
}

public class TemplateProxy : Proxy
{
    public new const string NAME = "TemplateProxy";

    /// <summary>
    /// The parameter named NAME hides the constant, so by default an empty name reaches Proxy,
    /// which keeps it because it replaces only null.
    /// </summary>
    public TemplateProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }
}
