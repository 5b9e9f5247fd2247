/*
 * Command for the download popup. CommunityPOPDownload4DMediator forwards the cancel and download
 * clicks under this command's name, and Execute branches on the notification type, which carries
 * the click name. It returns early unless the mediator and AppProxy are registered; the two
 * properties look these up lazily and cache them.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using RALNOZA.Core.Manager;

public class CommunityPOPDownload4DCommand : SimpleCommand

{
    public const string NAME = "CommunityPOPDownload4DCommand";
    private CommunityPOPDownload4DMediator _mediator;
    private AppProxy _proxy;

    public CommunityPOPDownload4DCommand() : base()
    {
    }

    public override void Execute(INotification notification)
    {
        if (mediator == null) return;
        if (proxy == null) return;

        // Name is the same for both clicks; only Type tells cancel from download.
        string typeName = notification.Type;
        switch (typeName)
        {

            case CommunityPOPDownload4DMediator.COMMUNITYPOPDOWNLOAD4D_CANEL_CLICK:

                break;
            case CommunityPOPDownload4DMediator.COMMUNITYPOPDOWNLOAD4D_DOWNLOAD_CLICK:
                break;

        }

    }

    public CommunityPOPDownload4DMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(CommunityPOPDownload4DMediator.NAME) as CommunityPOPDownload4DMediator;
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
                _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            }
            return _proxy;
        }
    }

}
