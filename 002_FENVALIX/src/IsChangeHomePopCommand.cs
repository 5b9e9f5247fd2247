/*
 * Handles the IsChangeHomePop popup's two buttons, chosen by notification type. It first resolves
 * IsChangeHomePopMediator and AppProxy, returning early if either is missing. Both answers remove
 * the popup from LayerPopup, and the OK answer then sends HouseDetailsCommand with body "1" and
 * type OKSETTINGMYHOME.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class IsChangeHomePopCommand : SimpleCommand
{
    public new const string NAME = "IsChangeHomePopCommand";
    private IsChangeHomePopMediator _mediator;
    private AppProxy _proxy;
    public IsChangeHomePopCommand()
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
            case IsChangeHomePopMediator.ISCHANGEHOMEPOPNOBTN_CLICK_EVENT:
                SendNotification("ui_remove_view", IsChangeHomePopPage.NAME, "LayerPopup");
                break;
            // PureMVC sends notifications synchronously, so HouseDetailsCommand runs only after
            // the ui_remove_view for this popup has been handled.
            case IsChangeHomePopMediator.ISCHANGEHOMEPOPOKBTN_CLICK_EVENT:
                SendNotification("ui_remove_view", IsChangeHomePopPage.NAME, "LayerPopup");
                SendNotification("HouseDetailsCommand", "1", "OKSETTINGMYHOME");
                break;
        }
    }

    public IsChangeHomePopMediator mediator
    {
        get
        {
            if (_mediator == null)
                _mediator = Facade.RetrieveMediator(IsChangeHomePopMediator.NAME) as IsChangeHomePopMediator;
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
