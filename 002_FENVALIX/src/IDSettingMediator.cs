/*
 * Relays the account-settings page's button events to IDSettingCommand. The page dispatches the
 * IDSETTING_* constants declared here, and PureMVC delivers each listed name to
 * HandleNotification. Each handled case re-sends it as a notification named IDSettingCommand, with
 * the original name as its type, so the command can switch on that one field. The mediator keeps
 * no state of its own, and view only casts the component it was built with.
 */
using UnityEngine;
using PureMVC.Interfaces;
using System.Collections.Generic;
using PureMVC.Patterns;
using UnityEngine.UI;

public class IDSettingMediator : Mediator
{
    public new const string NAME = "IDSettingMediator";
    public const string IDSETTING_BACKBTN_CLICK = "idsetting_backbtn_click";
    public const string IDSETTING_IDANDSAFEBTN_CLICK = "idsetting_idandsafebtn_click";
    public const string IDSETTING_BINDTELBTN_CLICK = "idsetting_bindtelbtn_click";
    public const string IDSETTING_BINDEMAILBTN_CLICK = "idsetting_bindemailbtn_click";
    public const string IDSETTING_FIXTELBTN_CLICK = "idsetting_fixtelbtn_click";
    public const string IDSETTING_FIXEMAILBTN_CLICK = "idsetting_fixemailbtn_click";
    public IDSettingMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }
    /// <summary>
    /// PureMVC reads this list when the mediator is registered, so a name left out here never
    /// reaches HandleNotification, even if the page dispatches it.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            IDSETTING_BACKBTN_CLICK,
            IDSETTING_BINDEMAILBTN_CLICK,
            IDSETTING_BINDTELBTN_CLICK,
            IDSETTING_FIXEMAILBTN_CLICK,
            IDSETTING_FIXTELBTN_CLICK,
            IDSETTING_IDANDSAFEBTN_CLICK,
            "net_api_succeeduser/register/v1/mobile/code/get",
            "view_enter_event"
        };
    }
    public override void HandleNotification(INotification notification)
    {
        // Names are compared exactly, so each case must use the same string the page dispatches;
        // any other name falls to default and is ignored.
        switch (notification.Name)
        {
            case IDSETTING_BACKBTN_CLICK:
                SendNotification("IDSettingCommand", null, IDSETTING_BACKBTN_CLICK);
                break;
            case IDSETTING_BINDEMAILBTN_CLICK:
                SendNotification("IDSettingCommand", null, IDSETTING_BINDEMAILBTN_CLICK);
                break;
            case IDSETTING_BINDTELBTN_CLICK:
                SendNotification("IDSettingCommand", null, IDSETTING_BINDTELBTN_CLICK);
                break;
            case IDSETTING_FIXEMAILBTN_CLICK:
                SendNotification("IDSettingCommand", null, IDSETTING_FIXEMAILBTN_CLICK);
                break;
            case IDSETTING_FIXTELBTN_CLICK:
                SendNotification("IDSettingCommand", null, IDSETTING_FIXTELBTN_CLICK);
                break;
            case IDSETTING_IDANDSAFEBTN_CLICK:
                SendNotification("IDSettingCommand", null, IDSETTING_IDANDSAFEBTN_CLICK);
                break;
            case "view_enter_event":
                SendNotification("IDSettingCommand", null, "view_enter_event");
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Null when the view component is missing or is not an IDSettingPage, since the cast uses as.
    /// </summary>
    public IDSettingPage view
    {
        get
        {
            return ViewComponent as IDSettingPage;
        }
    }
}
