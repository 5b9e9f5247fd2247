/*
 * Handles the location page's back and address-picked requests, first hiding the map through the
 * SDK manager in both cases. Back then returns to the previous page. A picked address opens the
 * community creation view and forwards the chosen entry to that view's command.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;


/// <summary>
/// 类名：GdLocationCommand.cs
/// 描述:GdLocation 的Command层，处理业务逻辑
/// 
/// </summary>
public class GdLocationCommand : PureMVC.Patterns.SimpleCommand {

	//注册名称
	public new const string NAME="GdLocationCommand";

	//上下文获取 mediator
	private GdLocationMediator _mediator;
	/// <summary>
	/// 通过注册名称获取 Mediator
	/// </summary>
	public GdLocationMediator mediator { 
		get{ 
			if (_mediator == null) {
				_mediator = Facade.RetrieveMediator (GdLocationMediator.NAME) as GdLocationMediator; 
			}
			return _mediator; 
		} 
	}


	//上下文获取 proxy
	private AppProxy _proxy;
	/// <summary>
	/// 获取Proxy
	/// </summary>
	public AppProxy proxy { 
		get{ 
			if (_proxy == null) {
				_proxy = Facade.RetrieveProxy (AppProxy.NAME) as AppProxy; 
			}
			return _proxy; 
		} 
	}

	// 具体业务处理
    public override void Execute(INotification notification)
    {
        // Does nothing unless both the mediator and the proxy are registered.
        if (mediator == null)
        {
            return;
        }
        if (proxy == null)
        {
            return;
        }
        switch (notification.Type)
        {
            case GdLocationMediator.GDLOCATION_BACK:
                TMonoSingleton<SDKManager>.Instance.IsShowGaoDeMap(false, null, null, null);
                SendNotification("ui_back_last_page", null);
                break;
            case GdLocationMediator.GDLOCATION_RECEIVEDATA:
                TMonoSingleton<SDKManager>.Instance.IsShowGaoDeMap(false, null, null, null);
                SendNotification("ui_show_view", "CommunityCreatCommunity", "LayerUI");
                // The body is the tapped villageListData, and the BackAdress type tells that
                // command which case to run.
                SendNotification("CommunityCreatCommunityCommand", notification.Body, "BackAdress");
                break;
        }
    }
}
