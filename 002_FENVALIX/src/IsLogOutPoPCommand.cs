/*
 * Resolves IsLogOutPoPMediator and AppProxy through the facade, keeping each in a field for this
 * command instance, and returns early if either lookup gives null. Only non-null results are kept,
 * so a failed lookup is retried on the next property access.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class IsLogOutPoPCommand : SimpleCommand
{
    public new const string NAME = "IsLogOutPoPCommand";
    private IsLogOutPoPMediator _mediator;
    private AppProxy _proxy;
    public IsLogOutPoPCommand()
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

    public IsLogOutPoPMediator mediator
    {
        get
        {
            if (_mediator == null)
                _mediator = Facade.RetrieveMediator(IsLogOutPoPMediator.NAME) as IsLogOutPoPMediator;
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
