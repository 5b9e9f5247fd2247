/*
 * Runs the home page's button actions, switching on notification type after resolving HomeMediator
 * and AppProxy. It returns early if either lookup fails.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class HomeCommand : SimpleCommand
{
	public new const string NAME = "HomeCommand";
	private HomeMediator _mediator;
	private AppProxy _proxy;
	/// <summary>
	/// 真正执行该命令的方法体
	/// </summary>
	/// <param name="notification">由中心传递过来的参数</param>
	public override void Execute(INotification notification)
	{
		if(mediator == null)
			return;
		if(proxy == null)
			return;

		switch(notification.Type)
		{
			case HomeMediator.HOME_ONJUMPBTN_CLICK:
				// Jump shows the Home view, back asks the UI to return to the previous page, and
				// popup opens UserInfoPopup on the popup layer.
				SendNotification("ui_show_view","Home");
			break;
			case HomeMediator.HOME_ONBACKBTN_CLICK:
				SendNotification("ui_back_last_page");
			break;
			case HomeMediator.HOME_ONSENDBTN_CLICK:
				// Account and password are read directly from the page's input fields, since the
				// notification body is null.
				SendLoginVO sendLoginVO = new SendLoginVO();
                sendLoginVO.account = mediator.view.AccountTxt.text;
                sendLoginVO.password = mediator.view.PasswordTxt.text;

            break;
			case HomeMediator.HOME_ONPOPUPBTN_CLICK:
				SendNotification("ui_show_view","UserInfoPopup","LayerPopup");
			break;
		}
	}

	/// <summary>
	/// 作用：获取该模块的Mediator
	/// </summary>
    public HomeMediator mediator { get { if (_mediator == null) { _mediator = Facade.RetrieveMediator(HomeMediator.NAME) as HomeMediator; } return _mediator; } }

	/// <summary>
	/// 作用：获取该模块对应的Proxy
	/// </summary>
    public AppProxy proxy { get { if (_proxy == null) { _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy; } return _proxy; } }
}
