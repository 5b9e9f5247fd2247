/*
 * Command for the post-payment download screen. It resolves and caches its mediator and AppProxy
 * from the Facade and returns early if either is missing, but no action follows the guards.
 */
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;

public class PaySuccesDownloadCommand:PureMVC.Patterns.SimpleCommand
{

    public new const string NAME = "PaySuccesDownloadCommand";
    PaySuccesDownloadMediator _mediator;
    public PaySuccesDownloadMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                // Cached on first lookup; it stays null until PaySuccesDownloadMediator is
                // registered.
                _mediator = Facade.RetrieveMediator(PaySuccesDownloadMediator.NAME) as PaySuccesDownloadMediator;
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
                _proxy = Facade.RetrieveProxy(AppProxy.NAME) as AppProxy;
            }
            return _proxy;
        }
    }
    public override void Execute(INotification notification)
    {
        // These guards are the whole body: once both lookups succeed, Execute ends without doing
        // anything.
        if (mediator == null)
        {
            return;
        }
        if (proxy == null)
        {
            return;
        }

    }
}
