/*
 * Carries out the user info popup's button actions. The close click asks the UI layer to remove
 * the UserInfoPopup view, and the jump click shows the City view on LayerPopup. The popup mediator
 * is looked up once and cached, and if it is not registered the command does nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using System;
using UnityEngine;
public class UserInfoPopupCommand : SimpleCommand
{
    public const string NAME = "UserInfoPopupCommand";

    private UserInfoPopupMediator _mediator;

    public UserInfoPopupCommand() : base()
    {

    }
    public override void Execute(INotification notification)
    {
        if (mediator == null)
        {
            return;
        }
        switch (notification.Type)
        {

            case UserInfoPopupMediator.USERINFO_ONCLOSEBTN_CLICK:
                SendNotification("ui_remove_view", "UserInfoPopup");
                break;
            case UserInfoPopupMediator.USERINFO_ONJUMPBTN_CLICK:
                SendNotification("ui_show_view", "City", "LayerPopup");
                break;
        };
    }
    public UserInfoPopupMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(UserInfoPopupMediator.NAME) as UserInfoPopupMediator;
            }
            return _mediator;
        }
    }
}
