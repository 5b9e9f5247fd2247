/*
 * Relays the family message page's notifications in PureMVC: tab, back and paging notifications
 * become one SeleQFamilyCommand notification whose Type carries the original name, while data
 * notifications go straight to the page. On view enter the mediator calls the page's Init, which
 * dispatches ENABLE_INIT and requests the first page. ENABLE_INIT empties the page through
 * SetData(null) before the command runs, and DATA_CHANGE later hands each server reply to SetData
 * so its rows are appended.
 */
using System.Collections.Generic;

using PureMVC.Interfaces;
using PureMVC.Patterns;

public class SeleQFamilyMediator : Mediator
{
    public new const string NAME = "SeleQFamilyMediator";

    /// <summary>
    /// Every name is NAME plus a suffix, so QHOME_CLICK is "SeleQFamilyMediatorqhome_click"; the
    /// prefix keeps these names apart from other mediators' notifications.
    /// </summary>
    public const string QMERCHANT_CLICK = NAME + "qmerchant_click";
    public const string QHOME_CLICK = NAME + "qhome_click";
    public const string QFRIEND_CLICK = NAME + "qfriend_click";
    public const string FOURD_CLICK = NAME + "four_click";
    public const string TWOD_CLICK = NAME + "twod_click";
    public const string QFAMILY_CLICK = NAME + "qfamily_click";
    public const string UPDATEPAGE = NAME + "updatepage";
    public const string BACK_CLICK = NAME + "back_click";
    public const string DATA_CHANGE = NAME + "data_change";
    public const string ENABLE_INIT = NAME + "enable_init";
    
    public SeleQFamilyMediator(string mediatorName = null, System.Object viewComponent = null):base(mediatorName, viewComponent)
    {
        
    }

    /// <summary>
    /// Only names in this list reach HandleNotification; a constant left out here is ignored by
    /// this mediator.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        List<string> notificationList = new List<string>(){
            QMERCHANT_CLICK,
            QHOME_CLICK,
            QFRIEND_CLICK,
            FOURD_CLICK,
            TWOD_CLICK,
            QFAMILY_CLICK,
            UPDATEPAGE,
            ENABLE_INIT,
            BACK_CLICK,
            UIViewBase.EVENT_VIEW_ENTER,
            DATA_CHANGE
        };
        return notificationList;
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            // Each tab, back and paging notification is forwarded with a null body, so
            // SeleQFamilyCommand must switch on notification.Type to tell them apart.
            case QMERCHANT_CLICK:
                {
                    SendNotification(SeleQFamilyCommand.NAME, null, QMERCHANT_CLICK);
                    break;
                }
            case QHOME_CLICK:
                {
                    SendNotification(SeleQFamilyCommand.NAME, null, QHOME_CLICK);
                    break;
                }
            case QFRIEND_CLICK:
                {
                    SendNotification(SeleQFamilyCommand.NAME, null, QFRIEND_CLICK);
                    break;
                }
            case FOURD_CLICK:
                {
                    SendNotification(SeleQFamilyCommand.NAME, null, FOURD_CLICK);
                    break;
                }
            case TWOD_CLICK:
                {
                    SendNotification(SeleQFamilyCommand.NAME, null, TWOD_CLICK);
                    break;
                }
            // Listened to but forwards nothing, so tapping the family tab while on this page has
            // no effect here.
            case QFAMILY_CLICK:
                {
                    break;
                }
            case UPDATEPAGE:
                {
                    SendNotification(SeleQFamilyCommand.NAME, null, UPDATEPAGE);
                    break;
                }
            case BACK_CLICK:
                {
                    SendNotification(SeleQFamilyCommand.NAME, null, BACK_CLICK);
                    break;
                }
            // The body is expected to be a BackFamilyMessageVO; the page appends its records to
            // the list.
            case DATA_CHANGE:
                {
                    view.SetData(notification.Body);
                }
                break;
            // Clearing the page first resets its counters to zero, so the next DATA_CHANGE is
            // treated as a first page and reloads the whole list.
            case ENABLE_INIT:
                {
                    view.SetData(null);
                    SendNotification(SeleQFamilyCommand.NAME, null, ENABLE_INIT);
                }
                break;
            case UIViewBase.EVENT_VIEW_ENTER:
                {
                    // EVENT_VIEW_ENTER comes from UIViewBase and other mediators listen for it
                    // too; only a notification whose Type equals NAME initialises this page.
                    if (notification.Type == NAME)
                    {
                        view.Init();
                    }
                    break;
                }
        }
    }

    public SeleQFamilyPage view
    {
        get { return ViewComponent as SeleQFamilyPage; }
    }
}
