/*
 * Shows a tip on the global prompt view when asked, provided its mediator and the app proxy are
 * registered.
 */
using UnityEngine;

public class GlobalPromptCommand : PureMVC.Patterns.SimpleCommand {

	public new const string NAME = "GlobalPromptCommand";

    private GlobalPromptMediator _mediator;
	/// <summary>
	/// 通过注册名称获取 Mediator
	/// </summary>
	public GlobalPromptMediator mediator { 
		get{ 
			if (_mediator == null) {
				_mediator = Facade.RetrieveMediator (GlobalPromptMediator.NAME) as GlobalPromptMediator; 
			}
			return _mediator; 
		} 
	}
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
    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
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
            // Runs only when the type equals the mediator's name; the body text becomes the tip,
            // and that same name is passed as the second argument.
            case GlobalPromptMediator.NAME:
                mediator.view.ShowTips(notification.Body.ToString(), notification.Type);

                break;
        }

    }
}
