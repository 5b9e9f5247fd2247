/*
 * Connects the community house-type list page to the command that handles it. It subscribes to the
 * page's click, selection, paging and upload events, plus the shared view_enter_event and
 * upload_finished_event. Most of them are resent under CommunityYesHouseTypeCommand.NAME with the
 * original event name as the notification type, which is what the command switches on. Two events
 * also touch the view directly: a data change goes straight to the view, and enable-init clears
 * the view before the command resets the search.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA;
using RALNOZA.Core.Manager;
using System.Collections;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using RALNOZA.Core.Manager.Resource;

/// <summary>
/// Current list filters: roomnum is a room code from 0 (unlimited) to 5, and area is an area band
/// code from 0 (unlimited) to 8, as the command's picker handlers write them.
/// </summary>
public class SelectVO
{
    public int roomnum;
    public int area;
}
public class CommunityYesHouseTypeMediator : Mediator
{
    public new const string NAME = "CommunityYesHouseTypeMediator";
    /// <summary>
    /// Each string is both an event name this mediator listens for and a type value the command
    /// branches on, so renaming one must keep both sides in step.
    /// </summary>
    public const string COMMUNITYYESHOUSETYPE_BACK_CLICK = "communityyeshousetype_back_click";
    public const string COMMUNITYYESHOUSETYPE_HOUSEWEAR_CLICK = "communityyeshousetype_housewear_click";
    public const string COMMUNITYYESHOUSETYPE_AREA_CLICK = "communityyeshousetype_area_click";
    public const string COMMUNITYYESHOUSETYPE_MAPADRESS_CLICK = "communityyeshousetype_mapadress_click";
    public const string COMMUNITYYESHOUSETYPE_CREATHOUSETYPE_CLICK = "communityyeshousetype_creathousetype_click";
    public const string COMMUNITYYESHOUSETYPE_HOUSETOGGLESELECT_CLICK = "communityyeshousetype_housetoggleselect_click";
    public const string COMMUNITYYESHOUSETYPE_AREATOGGLESELECT_CLICK = "communityyeshousetype_areatoggleselect_click";

    public const string COMMUNITYYESHOUSETYPE_ENABLE_INIT = "communityyeshousetype_enable_init";
    public const string COMMUNITYYESHOUSETYPE_DATA_CHANGE = "communityyeshousetype_data_change";

    public const string COMMUNITYYESHOUSETYPE_UPDATEPAGE = "communityyeshousetype_updatepage";
    public const string COMMUNITYYESHOUSETYPE_SELECTHOUSE = "communityyeshousetype_selecthouse";
    public const string COMMUNITYYESHOUSETYPE_UPLOADIMAGE = "communityyeshousetype_uploadimage";
    public CommunityYesHouseTypeMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) { }
    public override IList<string> ListNotificationInterests()
    {
        // Every name handled below must appear here, or the facade never delivers it to this
        // mediator.
        return new List<string> { COMMUNITYYESHOUSETYPE_BACK_CLICK, COMMUNITYYESHOUSETYPE_HOUSEWEAR_CLICK,
        COMMUNITYYESHOUSETYPE_AREA_CLICK,COMMUNITYYESHOUSETYPE_MAPADRESS_CLICK,COMMUNITYYESHOUSETYPE_CREATHOUSETYPE_CLICK
         ,"view_enter_event",COMMUNITYYESHOUSETYPE_HOUSETOGGLESELECT_CLICK,COMMUNITYYESHOUSETYPE_AREATOGGLESELECT_CLICK,
         COMMUNITYYESHOUSETYPE_ENABLE_INIT,COMMUNITYYESHOUSETYPE_DATA_CHANGE,COMMUNITYYESHOUSETYPE_UPDATEPAGE,COMMUNITYYESHOUSETYPE_SELECTHOUSE,
         COMMUNITYYESHOUSETYPE_UPLOADIMAGE,"upload_finished_event"};
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {

            case COMMUNITYYESHOUSETYPE_BACK_CLICK:
                // Click events carry no data, so the body is null; only events with a payload pass
                // notification.Body along.
                SendNotification(CommunityYesHouseTypeCommand.NAME, null, COMMUNITYYESHOUSETYPE_BACK_CLICK);
                break;
            case COMMUNITYYESHOUSETYPE_HOUSEWEAR_CLICK:
                SendNotification(CommunityYesHouseTypeCommand.NAME, null, COMMUNITYYESHOUSETYPE_HOUSEWEAR_CLICK);
                break;
            case COMMUNITYYESHOUSETYPE_AREA_CLICK:
                SendNotification(CommunityYesHouseTypeCommand.NAME, null, COMMUNITYYESHOUSETYPE_AREA_CLICK);
                break;
            case COMMUNITYYESHOUSETYPE_MAPADRESS_CLICK:
                SendNotification(CommunityYesHouseTypeCommand.NAME, null, COMMUNITYYESHOUSETYPE_MAPADRESS_CLICK);
                break;
            case COMMUNITYYESHOUSETYPE_CREATHOUSETYPE_CLICK:
                SendNotification(CommunityYesHouseTypeCommand.NAME, null, COMMUNITYYESHOUSETYPE_CREATHOUSETYPE_CLICK);
                break;

            case "view_enter_event":
                SendNotification(CommunityYesHouseTypeCommand.NAME, notification.Body, "view_enter_event");
                break;
            case COMMUNITYYESHOUSETYPE_HOUSETOGGLESELECT_CLICK:
                SendNotification(CommunityYesHouseTypeCommand.NAME, null, COMMUNITYYESHOUSETYPE_HOUSETOGGLESELECT_CLICK);
                break;
            case COMMUNITYYESHOUSETYPE_AREATOGGLESELECT_CLICK:
                SendNotification(CommunityYesHouseTypeCommand.NAME, null, COMMUNITYYESHOUSETYPE_AREATOGGLESELECT_CLICK);
                break;
            case COMMUNITYYESHOUSETYPE_ENABLE_INIT:
                // The view is cleared before the command rebuilds the search request.
                view.SetData(null);
                SendNotification(CommunityYesHouseTypeCommand.NAME, null, COMMUNITYYESHOUSETYPE_ENABLE_INIT);
                break;
            //刷新UI视图数据
            case COMMUNITYYESHOUSETYPE_DATA_CHANGE:
                // Not forwarded: the view takes the search result body directly.
                view.SetData(notification.Body);
                break;
            case COMMUNITYYESHOUSETYPE_UPDATEPAGE:
                SendNotification(CommunityYesHouseTypeCommand.NAME, null, COMMUNITYYESHOUSETYPE_UPDATEPAGE);
                break;
            //房型选择
            case COMMUNITYYESHOUSETYPE_SELECTHOUSE:
                // The body is the selected list item, passed through so the command can open its
                // detail view.
                SendNotification(CommunityYesHouseTypeCommand.NAME, notification.Body, COMMUNITYYESHOUSETYPE_SELECTHOUSE);
                break;
            //相机上传图片
            case COMMUNITYYESHOUSETYPE_UPLOADIMAGE:
                // The body is the camera result holding the photo bytes.
                SendNotification(CommunityYesHouseTypeCommand.NAME, notification.Body, COMMUNITYYESHOUSETYPE_UPLOADIMAGE);
                break;
            case "upload_finished_event":
                SendNotification(CommunityYesHouseTypeCommand.NAME, notification.Body, "upload_finished_event");
                break;
        }

    }
    /// <summary>
    /// Cast with as, so a view component of any other type reads as null.
    /// </summary>
    public CommunityYesHouseTypePage view
    {
        get
        {
            return (ViewComponent as CommunityYesHouseTypePage);
        }
    }
}
