/*
 * Resolves IsDeletePopMediator and AppProxy through the facade, keeping each in a field for this
 * command instance, and returns early if either lookup gives null. Only non-null results are kept,
 * so a failed lookup is retried on the next property access.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using RALNOZA;

public class IsDeletePopCommand : SimpleCommand
{
    public new const string NAME = "IsDeletePopCommand";
    private IsDeletePopMediator _mediator;
    private AppProxy _proxy;
    public IsDeletePopCommand()
    {

    }
    public override void Execute(INotification notification)
    {
        if (mediator == null)
            return;
        if (proxy == null)
            return;
        switch (notification.Type)
        {

        }
    }

    public IsDeletePopMediator mediator
    {
        get
        {
            if (_mediator == null)
                _mediator = Facade.RetrieveMediator(IsDeletePopMediator.NAME) as IsDeletePopMediator;
            return _mediator;
        }
    }

    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
                _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            return _proxy;
        }
    }
}
