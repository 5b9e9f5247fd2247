/*
 * Command that handles clicks from the no-house-type page after CommunityNoHouseTypeMediator
 * re-sends them under this command's name. Execute switches on the notification's Type, which
 * carries the original click name. It returns before the switch unless both the mediator and
 * AppProxy are registered. The two properties look these up once through the facade and cache them
 * in fields.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using RALNOZA.Core.Manager;

public class CommunityNoHouseTypeCommand : SimpleCommand

{
    public const string NAME = "CommunityNoHouseTypeCommand";
    private CommunityNoHouseTypeMediator _mediator;
    private AppProxy _proxy;

    public CommunityNoHouseTypeCommand() : base()
    {
    }

    /// <summary>
    /// The mediator sends every click under the same Name, so only Type tells the cases apart.
    /// </summary>
    public override void Execute(INotification notification)
    {
        if (mediator == null) return;
        if (proxy == null) return;

        string typeName = notification.Type;
        switch (typeName)
        {
            case "view_enter_event":

                break;
            case CommunityNoHouseTypeMediator.COMMUNITYNOHOUSETYPE_BACK_CLICK:

                break;
            case CommunityNoHouseTypeMediator.COMMUNITYNOHOUSETYPE_HOUSEWEAR_CLICK:

                break;
            case CommunityNoHouseTypeMediator.COMMUNITYNOHOUSETYPE_AREA_CLICK:

                break;
            case CommunityNoHouseTypeMediator.COMMUNITYNOHOUSETYPE_MAPADRESS_CLICK:

                break;
            case CommunityNoHouseTypeMediator.COMMUNITYNOHOUSETYPE_UPLOADPLANEMAP_CLICK:

                break;

        }

    }

    public CommunityNoHouseTypeMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                // as yields null if some other type is registered under this name, and Execute
                // treats that the same as not registered.
                _mediator = Facade.RetrieveMediator(CommunityNoHouseTypeMediator.NAME) as CommunityNoHouseTypeMediator;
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
