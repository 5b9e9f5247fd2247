/*
 * Relays the help page's six button messages, back and questions one to five, to UserHelpCommand.
 * It subscribes to each message name. For each message it receives, it sends UserHelpCommand.NAME
 * with a null body and the same message name as the type, and the command's switch uses that type
 * to tell the buttons apart.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using System.Collections.Generic;
using UnityEngine;


public class UserHelpMediator : Mediator
{
    public const string NAME = "UserHelpMediator";
    public const string USERHELP_BACKBTN_CLICK = "userhelp_backbtn_click";
    public const string USERHELP_QUESTION1BTN_CLICK = "userhelp_question1btn_click";
    public const string USERHELP_QUESTION2BTN_CLICK = "userhelp_question2btn_click";
    public const string USERHELP_QUESTION3BTN_CLICK = "userhelp_question3btn_click";
    public const string USERHELP_QUESTION4BTN_CLICK = "userhelp_question4btn_click";
    public const string USERHELP_QUESTION5BTN_CLICK = "userhelp_question5btn_click";

    public UserHelpMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) { }

    public override IList<string> ListNotificationInterests()
    {
        // A message name missing from this list never reaches HandleNotification, so a new button
        // needs an entry here as well as a case below.
        return new List<string>{
            USERHELP_BACKBTN_CLICK,
            USERHELP_QUESTION1BTN_CLICK,
            USERHELP_QUESTION2BTN_CLICK,
            USERHELP_QUESTION3BTN_CLICK,
            USERHELP_QUESTION4BTN_CLICK,
            USERHELP_QUESTION5BTN_CLICK
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {

            // Every case forwards the incoming name unchanged as the type; for example,
            // userhelp_question2btn_click reaches the command as its type and opens details item
            // 2.
            case USERHELP_BACKBTN_CLICK:
                SendNotification(UserHelpCommand.NAME, null, USERHELP_BACKBTN_CLICK);
                break;
            case USERHELP_QUESTION1BTN_CLICK:
                SendNotification(UserHelpCommand.NAME, null, USERHELP_QUESTION1BTN_CLICK);
                break;
            case USERHELP_QUESTION2BTN_CLICK:
                SendNotification(UserHelpCommand.NAME, null, USERHELP_QUESTION2BTN_CLICK);
                break;
            case USERHELP_QUESTION3BTN_CLICK:
                SendNotification(UserHelpCommand.NAME, null, USERHELP_QUESTION3BTN_CLICK);
                break;
            case USERHELP_QUESTION4BTN_CLICK:
                SendNotification(UserHelpCommand.NAME, null, USERHELP_QUESTION4BTN_CLICK);
                break;
            case USERHELP_QUESTION5BTN_CLICK:
                SendNotification(UserHelpCommand.NAME, null, USERHELP_QUESTION5BTN_CLICK);
                break;
        }
    }
    public UserHelpPage view
    {
        get { return ViewComponent as UserHelpPage; }
    }
}
