/*
 * Carries out the 4D collection page's actions, chosen by notification type. These are back
 * navigation, clearing the list and requesting it again on view enter, filling the list, opening a
 * record's details, and asking AppProxy to process a long-pressed record. That record's id is kept
 * in FourDCollectionProxy so the success notification can carry it.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
namespace FourDCollection{
	/// <summary>
	/// Empty base type for list rows: FourDCollectionData derives from it and the Item cells take
	/// it, so a cell can hold any row type.
	/// </summary>
	public class Data
	{
		
	}
}




public class FourDCollectionCommand : SimpleCommand {
	public new const string NAME = "FourDCollectionCommand";
	
	private FourDCollectionMediator _mediator;
	private AppProxy _proxy;
    private FourDCollectionProxy _selfproxy;

	public FourDCollectionCommand() {

	}

	public override void Execute (INotification notification) {

		if (mediator == null)
			return;
		
		if (proxy == null)
			return;

        switch (notification.Type)
        {
            case FourDCollectionMediator.FOURDCOLLECTION_BACK_CLICK:
                SendNotification(UIMediator.UI_BACK_LAST_PAGE);
                break;
            case UIViewBase.EVENT_VIEW_ENTER:
                // Both lists are cleared and the scroller is reloaded before the request, so old
                // rows are not shown while the new list is fetched.
                mediator.view.AllData.Clear();
                mediator.view.TotalData.Clear();
                mediator.view.Scroller.ReloadData();
                mediator.view.Select4D.text = string.Empty;
                proxy.Send_GetMyFourd();
                break;
            case "myFourList":
                mediator.view.SetData(notification.Body);
                break;
            case FourDCollectionMediator.FOURDCOLLECTION_SELECT_CLICK:
                // The body must be the selected row's FourDCollectionData; it is handed to the
                // QC4DMessageDetails view as its data.
                FourDCollection.FourDCollectionData fourd = notification.Body as FourDCollection.FourDCollectionData;
                UIViewVO view_vo = new UIViewVO("QC4DMessageDetails", UIType.LAYER_UI, fourd);
                SendNotification(UIMediator.UI_SHOW_VIEW_DATA, view_vo);
                break;
            case FourDCollectionMediator.FOURDCOLLECTION_LONG_DELECT_CLICK:
                SendCollectMessageVO sendcollectmessagevo = new SendCollectMessageVO();
                sendcollectmessagevo.shareRecordId = notification.Body.ToString();
                sendcollectmessagevo.type = 0;
                // The id is stored before the request is sent, so the success case below can
                // report which record it was.
                selfproxy.SetCurrentid(sendcollectmessagevo.shareRecordId);
                proxy.Send_CollectMessage(sendcollectmessagevo);
                break;
            case "SetCurrentid":
                // Sets the current id without going through the long-press path.
                selfproxy.SetCurrentid(notification.Body.ToString());
                break;
            case FourDCollectionMediator.FOURDCOLLECTION_COLLECT_DATASUCCEES:
                //发送资料收集成功的通知
                SendNotification(FourDCollectionMediator.FOURDCOLLECTION_COLLECT_DATASUCCEES, selfproxy.Currentid);
                break;
        }

    }


	public FourDCollectionMediator mediator { 
		get {
			if(_mediator == null){
				_mediator = Facade.RetrieveMediator (FourDCollectionMediator.NAME) as FourDCollectionMediator;
			}
			return _mediator;
		}
	}
	
	public AppProxy proxy {
		get{
			if(_proxy == null)
			{
				_proxy = Facade.RetrieveProxy(AppProxy.NAME) as AppProxy;
			}
			return _proxy;
		}

	}

    public FourDCollectionProxy selfproxy
    {
        get
        {
            if (_selfproxy == null)
            {
                _selfproxy = Facade.RetrieveProxy(FourDCollectionProxy.NAME) as FourDCollectionProxy;
            }
            return _selfproxy;
        }

    }
}
