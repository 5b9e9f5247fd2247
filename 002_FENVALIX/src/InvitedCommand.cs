/*
 * Runs the invite popup's actions, chosen by notification type. It first resolves InvitedMediator
 * and AppProxy through the facade and returns if either is missing. The cancel type removes the
 * popup from LayerPopup, and the invite type only writes a console log line.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class InvitedCommand : SimpleCommand
{
    public new const string NAME = "InvitedCommand";
    private InvitedMediator _mediator;
    private AppProxy _proxy;
    public InvitedCommand()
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
            case InvitedMediator.CANCLE_CLICK:
                SendNotification("ui_remove_view", InvitedPage.NAME, "LayerPopup");
                break;
            case InvitedMediator.INVITED_CLICK:
                DebugConsole.Log("演示");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Kept after the first non-null lookup for this command instance; a null result is looked up
    /// again on the next access.
    /// </summary>
    public InvitedMediator mediator
    {
        get
        {
            if (_mediator == null)
                _mediator = Facade.RetrieveMediator(InvitedMediator.NAME) as InvitedMediator;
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
