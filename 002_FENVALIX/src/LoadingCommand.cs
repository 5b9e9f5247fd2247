/*
 * Removes the view named Loading from LayerPopup when the notification type is loading_hide. It
 * first looks up LoadingMediator by its literal name and AppProxy, and returns if either is
 * missing. So while LoadingMediator is unregistered, loading_hide has no effect.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class LoadingCommand : SimpleCommand
{
    public new const string NAME = "LoadingCommand";
    private LoadingMediator _mediator;
    private AppProxy _proxy;
    public LoadingCommand()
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
            case "loading_hide":
                SendNotification("ui_remove_view", "Loading", "LayerPopup");
                break;
        }
    }

    public LoadingMediator mediator
    {
        get
        {
            if (_mediator == null)
                _mediator = Facade.RetrieveMediator("LoadingMediator") as LoadingMediator;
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
