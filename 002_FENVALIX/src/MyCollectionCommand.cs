/*
 * Carries out the collection page's four button actions, received from MyCollectionMediator with
 * the action name as the Type. Back returns to the previous page. The hotel button opens
 * HouseTypeCollection and the 4D button opens FourDCollection. The housing button only shows a
 * prompt that the feature is not open yet.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using RALNOZA.Core.Manager;

public class MyCollectionCommand : SimpleCommand
{
    public new const string NAME = "MyCollectionCommand";

    MyCollectionMediator _mediator;
    public MyCollectionMediator mediator { get { if (_mediator == null) _mediator = Facade.RetrieveMediator(MyCollectionMediator.NAME) as MyCollectionMediator; return _mediator; } }

    AppProxy _proxy;
    public AppProxy proxy { get { if (_proxy == null) _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy; return _proxy; } }

    public override void Execute(INotification notification)
	{
	    if (mediator == null)
	    {
	        return;
	    }
	    if (proxy == null)
	    {
	        return;
	    }
        // The action comes from Type because every event arrives under this command's name.
        switch (notification.Type)
        {
            case MyCollectionMediator.MYCOLLECTION_BACKBTN_CLICK:
                SendNotification("ui_back_last_page");
	            break;
	        case MyCollectionMediator.MYCOLLECTION_HOTELCOLLECTION_CLICK:
	            SendNotification("ui_show_view","HouseTypeCollection");
	            break;
	        case MyCollectionMediator.MYCOLLECTION_HOUSINGCOLLECTION_CLICK:
	            // No view opens for this action; only the prompt appears.
	            SendNotification("GlobalPromptMediator","此功能暂未开放");
                break;
            case MyCollectionMediator.MYCOLLECTION_EVMEDOR4D_CLICK:
                SendNotification("ui_show_view","FourDCollection");
                break;
        }
	}
}
