/*
 * Acts on the help page's button events relayed by UserHelpMediator, picking the action from the
 * notification type. The back click asks the UI layer to return to the last page. Each question
 * click opens the UserHelpDetails view on LayerUI, with the question number as a string for its
 * data. The mediator and AppProxy are looked up lazily and cached, and if either one is missing,
 * Execute returns without acting.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;
public class UserHelpCommand : SimpleCommand
{
    public const string NAME = "UserHelpCommand";

    private UserHelpMediator _mediator;
    private AppProxy _proxy;

    public UserHelpCommand() : base()
    {

    }
    public override void Execute(INotification notification)
    {
        // These checks act as a gate: a command fired while the help mediator or AppProxy is not
        // registered does nothing.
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

            case UserHelpMediator.USERHELP_BACKBTN_CLICK:
                SendNotification("ui_back_last_page");
                break;
            // Each question case differs only in the number string passed as view data, 1 through
            // 5; types not listed fall through the switch with no action.
            case UserHelpMediator.USERHELP_QUESTION1BTN_CLICK:
                UIViewVO viewVO1 = new UIViewVO("UserHelpDetails", "LayerUI", "1");
                SendNotification("ui_show_view_data", viewVO1);
                break;
            case UserHelpMediator.USERHELP_QUESTION2BTN_CLICK:
                UIViewVO viewVO2 = new UIViewVO("UserHelpDetails", "LayerUI", "2");
                SendNotification("ui_show_view_data", viewVO2);
                break;
            case UserHelpMediator.USERHELP_QUESTION3BTN_CLICK:
                UIViewVO viewVO3 = new UIViewVO("UserHelpDetails", "LayerUI", "3");
                SendNotification("ui_show_view_data", viewVO3);
                break;
            case UserHelpMediator.USERHELP_QUESTION4BTN_CLICK:
                UIViewVO viewVO4 = new UIViewVO("UserHelpDetails", "LayerUI", "4");
                SendNotification("ui_show_view_data", viewVO4);
                break;
            case UserHelpMediator.USERHELP_QUESTION5BTN_CLICK:
                UIViewVO viewVO5 = new UIViewVO("UserHelpDetails", "LayerUI", "5");
                SendNotification("ui_show_view_data", viewVO5);
                break;

        };
    }
    //userhelpMediator
    public UserHelpMediator mediator
    {
        get
        {
            // The mediator is cached after the first successful lookup; a null result is looked up
            // again on the next access.
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(UserHelpMediator.NAME) as UserHelpMediator;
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
