/*
 * Command that lazily fetches a mediator and a proxy from the facade and returns before reading
 * the notification type if either is missing.
 */
using PureMVC.Patterns;
using UnityEngine;

public class TemplateCommand : SimpleCommand
{
    public const string NAME = "TemplateCommand";

    TemplateMediator _mediator;
    public TemplateMediator mediator
    {
        get
        {
            // The lookup is cached only when it succeeds, so a null result is retried on the next
            // access, and the as-cast gives null for a mediator of another type.
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(TemplateMediator.NAME) as TemplateMediator;
            }
            return _mediator;
        }

    }

    AppProxy _proxy;
    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
            {
                _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            }
            return _proxy;
        }
    }

    public TemplateCommand()
    {

    }

    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        // Checked first, so the proxy is never fetched when the mediator is absent.
        if (mediator == null)
        {
            return;
        }
        if (proxy == null)
        {
            return;
        }
        string name = notification.Type;
    }
}
