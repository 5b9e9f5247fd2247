/*
 * Mediator for the download popup. It listens for the cancel and download names the popup
 * dispatches and re-sends each one as a notification named CommunityPOPDownload4DCommand.NAME,
 * with the click name as its type and a null body.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class CommunityPOPDownload4DMediator : Mediator
{
    public new const string NAME = "CommunityPOPDownload4DMediator";

    /// <summary>
    /// These must equal the strings CommunityPOPDownload4DPage dispatches, or the clicks never
    /// reach this mediator.
    /// </summary>
    public const string COMMUNITYPOPDOWNLOAD4D_CANEL_CLICK = "communitypopdownload4d_canel_click";
    public const string COMMUNITYPOPDOWNLOAD4D_DOWNLOAD_CLICK = "communitypopdownload4d_download_click";
    public CommunityPOPDownload4DMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }
    /// <summary>
    /// Only these two names reach HandleNotification; unlike the no-house-type mediator, this list
    /// has no "view_enter_event".
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            COMMUNITYPOPDOWNLOAD4D_CANEL_CLICK,
            COMMUNITYPOPDOWNLOAD4D_DOWNLOAD_CLICK
        };
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case COMMUNITYPOPDOWNLOAD4D_CANEL_CLICK:
                this.SendNotification(CommunityPOPDownload4DCommand.NAME, null, COMMUNITYPOPDOWNLOAD4D_CANEL_CLICK);
                break;
            case COMMUNITYPOPDOWNLOAD4D_DOWNLOAD_CLICK:
                this.SendNotification(CommunityPOPDownload4DCommand.NAME, null, COMMUNITYPOPDOWNLOAD4D_DOWNLOAD_CLICK);
                break;
        }

    }
    public CommunityPOPDownload4DPage view
    {
        get { return ViewComponent as CommunityPOPDownload4DPage; }
    }
}
