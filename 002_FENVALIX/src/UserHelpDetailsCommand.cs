/*
 * Handles the help details page's back click by asking the UI layer to return to the last page. It
 * looks up and caches the details mediator and AppProxy on first use, and does nothing if either
 * one is missing; other notification types are ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;
public class UserHelpDetailsCommand : SimpleCommand
{
    public const string NAME = "UserHelpDetailsCommand";

    private UserHelpDetailsMediator _mediator;
    private AppProxy _proxy;

    public UserHelpDetailsCommand() : base()
    {

    }
    public override void Execute(INotification notification)
    {
        if (mediator == null)
        {
            return;
        }
        if (proxy == null)
        {
            return;
        }
        switch (notification.Type)
        {
            case UserHelpDetailsMediator.USERHELPDETAILS_BACKBTN_CLICK:
                SendNotification("ui_back_last_page");
                break;
        }
    }
    public UserHelpDetailsMediator mediator
    {
        get
        {
            // A null lookup is not cached, so later calls try again once the mediator is
            // registered.
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(UserHelpDetailsMediator.NAME) as UserHelpDetailsMediator;
            }
            return _mediator;
        }
    }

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
}
