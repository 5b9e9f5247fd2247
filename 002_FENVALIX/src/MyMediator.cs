/*
 * Connects the personal-center page to MyCommand. Button clicks and scan results dispatched by
 * MyPage are re-sent to MyCommand with the original name as the Type. Page entry and the big-image
 * events are handled here directly on the view. Page entry hides the big image and fills the
 * header from AppProxy's cached user info.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class MyMediator : Mediator 
{
    public new const string NAME = "MyMediator"; 
	public const string MY_ARROWBTN_CLICK = "my_arrowbtn_click";
	public const string MY_MYCOLLECTIONBTN_CLICK = "my_mycollectionbtn_click";
	public const string MY_MYORDERBTN_CLICK = "my_myorderbtn_click";
	public const string MY_MYSETTINGBTN_CLICK = "my_mysettingbtn_click";
    public const string MY_MYASSETSBTN_CLICK = "my_myassetsbtn_click";
    public const string MY_MYQC4DBTN_CLICK = "my_myqc4dbtn_click";
    public const string MY_USERHELPBTN_CLICK = "my_userhelpbtn_click";
    public const string MY_SERVICEBTN_CLICK = "my_servicebtn_click";
    public const string MY_SCANBTN_CLICK = "my_scanbtn_click";
    public const string MY_NAVBTN_CLICK = "my_navbtn_click";
    public const string SCANING_RESULT = "scaning_result";
    /// <summary>
    /// These two events only toggle BigImageBtn and are not sent on to MyCommand.
    /// </summary>
    public const string MY_DOWNLOADAPP_EVENT = "my_downloadapp_event";
    public const string MY_CLOSEDOWNLOADAPP_EVENT = "my_closedownloadapp_event";

    public MyMediator(string mediatorName = null, object viewComponent = null)
        : base(mediatorName, viewComponent)
    {
        
    }

    public override IList<string> ListNotificationInterests()
    {
        // Each name MyPage dispatches must be listed here, or that event is never delivered to
        // HandleNotification.
        return new List<string> { MY_ARROWBTN_CLICK, MY_MYASSETSBTN_CLICK,MY_MYCOLLECTIONBTN_CLICK,
            MY_MYORDERBTN_CLICK,MY_MYQC4DBTN_CLICK,MY_MYSETTINGBTN_CLICK,MY_SERVICEBTN_CLICK, MY_USERHELPBTN_CLICK , MY_SCANBTN_CLICK , MY_NAVBTN_CLICK , "view_enter_event" , SCANING_RESULT , MY_DOWNLOADAPP_EVENT , MY_CLOSEDOWNLOADAPP_EVENT,
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case MY_ARROWBTN_CLICK:
                SendNotification(MyCommand.NAME, null, MY_ARROWBTN_CLICK);
                break;
            case MY_MYASSETSBTN_CLICK:
                SendNotification(MyCommand.NAME, null, MY_MYASSETSBTN_CLICK);
                break;
            case MY_MYCOLLECTIONBTN_CLICK:
                SendNotification(MyCommand.NAME, null, MY_MYCOLLECTIONBTN_CLICK);
                break;
            case MY_MYORDERBTN_CLICK:
                SendNotification(MyCommand.NAME, null, MY_MYORDERBTN_CLICK);
                break;
            case MY_MYQC4DBTN_CLICK:
                SendNotification(MyCommand.NAME, null, MY_MYQC4DBTN_CLICK);
                break;
            case MY_MYSETTINGBTN_CLICK:
                SendNotification(MyCommand.NAME, null, MY_MYSETTINGBTN_CLICK);
                break;
            case MY_SERVICEBTN_CLICK:
                SendNotification(MyCommand.NAME, null, MY_SERVICEBTN_CLICK);
                break;
            case MY_USERHELPBTN_CLICK:
                SendNotification(MyCommand.NAME, null, MY_USERHELPBTN_CLICK);
                break;
            case MY_SCANBTN_CLICK:
                SendNotification(MyCommand.NAME, null, MY_SCANBTN_CLICK);
                break;
            // No Type check is made here, so every view_enter_event hides the big image and
            // refreshes the header from AppProxy, whichever page it names.
            case "view_enter_event":
                this.view.BigImageBtn.gameObject.SetActive(false);
                var proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
                this.view.RefrushUI(proxy.getalluserinfoVO);
                break;
            case MY_NAVBTN_CLICK:
                SendNotification(MyCommand.NAME, null, MY_NAVBTN_CLICK);
                break;
            case SCANING_RESULT:
                // The scanned text travels as the body.
                SendNotification(MyCommand.NAME, notification.Body, SCANING_RESULT);
                break;
            case MY_DOWNLOADAPP_EVENT:
                // Shows the big image layer. The close event or the next page entry hides it
                // again.
                this.view.BigImageBtn.gameObject.SetActive(true);
                break;
            case MY_CLOSEDOWNLOADAPP_EVENT:
                this.view.BigImageBtn.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Null when the view component is not a MyPage.
    /// </summary>
    public MyPage view
    {
        get { return ViewComponent as MyPage; }
    }
}
