/*
 * Relays the community-created screen's events to its command. It subscribes to five click events,
 * the camera image event, the view-enter event and the upload finished event. It forwards each one
 * as a notification named after the command, with the original event name as the type. Click
 * events go with a null body. The view-enter, image and upload events keep their bodies, which
 * carry the creation data, the photo and the upload results. The view property lets the command
 * reach the page.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CommunityCreatSuccessMediator : Mediator
{
    public const string NAME = "CommunityCreatSuccessMediator";

    public const string COMMUNITYCREATSUCCESS_BACK_CLICK = "communitycreatsuccess_back_click";
    public const string COMMUNITYCREATSUCCESS_HOUSEWEAR_CLICK = "communitycreatsuccess_housewear_click";
    public const string COMMUNITYCREATSUCCESS_AREA_CLICK = "communitycreatsuccess_area_click";
    public const string COMMUNITYCREATSUCCESS_MAPADRESS_CLICK = "communitycreatsuccess_mapadress_click";
    public const string COMMUNITYCREATSUCCESS_UPLOAD_CLICK = "communitycreatsuccess_upload_click";
    /// <summary>
    /// Not a page click: the command passes this name to the camera SDK, and the chosen photo comes
    /// back under it.
    /// </summary>
    public const string COMMUNITYCREATSUCCESS_UPLOADIMAGE = "communitycreatsuccess_uploadimage";

    public CommunityCreatSuccessMediator(string mediatorName = null, object viewComponent = null)
        : base(mediatorName, viewComponent)
    {

    }

    /// <summary>
    /// Only these names reach HandleNotification. upload_finished_event has no screen prefix, so
    /// this mediator reacts to it whenever the mediator is registered and the event is sent.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>() { COMMUNITYCREATSUCCESS_BACK_CLICK,COMMUNITYCREATSUCCESS_HOUSEWEAR_CLICK,COMMUNITYCREATSUCCESS_AREA_CLICK ,COMMUNITYCREATSUCCESS_MAPADRESS_CLICK, COMMUNITYCREATSUCCESS_UPLOAD_CLICK ,"view_enter_event",COMMUNITYCREATSUCCESS_UPLOADIMAGE, "upload_finished_event"};
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case COMMUNITYCREATSUCCESS_BACK_CLICK:
                SendNotification("CommunityCreatSuccessCommand", null, COMMUNITYCREATSUCCESS_BACK_CLICK);
                break;

            case COMMUNITYCREATSUCCESS_HOUSEWEAR_CLICK:
                SendNotification("CommunityCreatSuccessCommand", null, COMMUNITYCREATSUCCESS_HOUSEWEAR_CLICK);
                break;

            case COMMUNITYCREATSUCCESS_AREA_CLICK:
                SendNotification("CommunityCreatSuccessCommand", null, COMMUNITYCREATSUCCESS_AREA_CLICK);
                break;

            case COMMUNITYCREATSUCCESS_MAPADRESS_CLICK:
                SendNotification("CommunityCreatSuccessCommand", null, COMMUNITYCREATSUCCESS_MAPADRESS_CLICK);
                break;

            case COMMUNITYCREATSUCCESS_UPLOAD_CLICK:
                SendNotification("CommunityCreatSuccessCommand", null, COMMUNITYCREATSUCCESS_UPLOAD_CLICK);
                break;
            case "view_enter_event":
                // The body is forwarded so the command can hand the creation data to SetData.
                SendNotification("CommunityCreatSuccessCommand", notification.Body, "view_enter_event");
                break;

            case COMMUNITYCREATSUCCESS_UPLOADIMAGE:
                // The photo body is forwarded unchanged.
                SendNotification("CommunityCreatSuccessCommand", notification.Body, COMMUNITYCREATSUCCESS_UPLOADIMAGE);
                break;

            case "upload_finished_event":
                //上传照片结束
                SendNotification("CommunityCreatSuccessCommand", notification.Body, "upload_finished_event");
                break;

        }
    }

    /// <summary>
    /// Null when the view component is missing or is of another type.
    /// </summary>
    public CommunityCreatSuccessPage view { get { return ViewComponent as CommunityCreatSuccessPage; } }
}
