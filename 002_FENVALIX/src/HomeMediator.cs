/*
 * Connects the home page's four button notifications to HomeCommand. Each click name is re-sent
 * under HomeCommand.NAME with the click name as the type and no body, and the command's switch
 * reads that type.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class HomeMediator : Mediator
{
	#region 常变量
	/// <summary>
	/// Mediator的类名常量
	/// </summary>
	public new const string NAME = "HomeMediator";
	/// <summary>
	/// Name
	/// </summary>
	public const string HOME_ONJUMPBTN_CLICK = "home_onjumpbtn_click";
	/// <summary>
	/// Name
	/// </summary>
    public const string HOME_ONBACKBTN_CLICK = "home_onbackbtn_click";
	/// <summary>
	/// Name
	/// </summary>
    public const string HOME_ONSENDBTN_CLICK = "home_onsendbtn_click";
	/// <summary>
	/// Name
	/// </summary>
    public const string HOME_ONPOPUPBTN_CLICK = "home_onpopupbtn_click";

    #endregion
    /// <summary>
    /// 构造方法
    /// </summary>
    /// <param name="mediatorName">模块名</param>
    /// <param name="viewComponent">关联的View实体</param>
    public HomeMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) {}

	public override IList<string> ListNotificationInterests()
	{
		// Only the four click names are registered. Their values must equal the literals HomePage
		// dispatches, such as home_onjumpbtn_click, because the page does not use these constants.
		return new List<string> {HOME_ONJUMPBTN_CLICK,HOME_ONBACKBTN_CLICK,HOME_ONSENDBTN_CLICK,HOME_ONPOPUPBTN_CLICK
        };
	}

	/// <summary>
	/// 通过Mediator获取消息中心传过来的事件通知，进行事情的处理
	/// </summary>
	/// <param name="notification">相应协议的Notification</param>
	public override void HandleNotification(INotification notification)
	{
		switch(notification.Name)
		{
            case HOME_ONJUMPBTN_CLICK: 
				// The body is always null here; the command reads input values from the view
				// itself.
				SendNotification(HomeCommand.NAME,null , HOME_ONJUMPBTN_CLICK);
			break;
            case HOME_ONBACKBTN_CLICK: 
				SendNotification(HomeCommand.NAME,null , HOME_ONBACKBTN_CLICK);
			break;
            case HOME_ONSENDBTN_CLICK: 
				SendNotification(HomeCommand.NAME,null , HOME_ONSENDBTN_CLICK);
			break;
            case HOME_ONPOPUPBTN_CLICK: 
				SendNotification(HomeCommand.NAME,null , HOME_ONPOPUPBTN_CLICK);
			break;
		}
	}

    /// <summary>
    /// 作用：获取该模块的视图组件
    /// </summary>
    public HomePage view{ get { return ViewComponent as HomePage; } }
}
