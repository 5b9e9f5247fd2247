/*
 * Links the location page to GdLocationCommand. On view entry the body is a longitude,latitude
 * string; the page queries nearby places with it and then shows the map for that point. Back and
 * address-picked messages go to the command with their own names as the type.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Interfaces;
using System.Collections.Generic;


/// <summary>
/// 类名：GdLocationMediator.cs
/// 描述:GdLocation 的Mediato,把View和Proxy连接在一起，适配器模式
/// 
/// </summary>
public class GdLocationMediator : PureMVC.Patterns.Mediator {
	//注册名称，也是宏定义名称
	public new const string NAME="GdLocationMediator";

    public const string GDLOCATION_BACK="gdlocation_back";
    public const string GDLOCATION_RECEIVEDATA = "gdlocation_receivedata";

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="mediatorName">注册名称</param>
    /// <param name="viewComponent">组件</param>
    public GdLocationMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }

    /// <summary>
    /// MVC注册消息列表容器
    /// </summary>
    public override IList<string> ListNotificationInterests ()
	{

        return new List<string>(){
            "view_enter_event",
             GDLOCATION_BACK,
            GDLOCATION_RECEIVEDATA
        };
    }
	
	/// <summary>
	/// 业务处理
	/// </summary>
	/// <param name="notification"></param>
	public override void HandleNotification (INotification notification)
	{
        switch (notification.Name)
        {
            case "view_enter_event":

                // GetGdData stores the coordinates in _logAndlat before ShowMap reads them, and
                // the network query keeps running afterwards as a coroutine.
                view.GetGdData(notification.Body.ToString());
                view.ShowMap(view._logAndlat);
                break;
            case GDLOCATION_BACK:
                SendNotification("GdLocationCommand", null, GDLOCATION_BACK);
                break;
            case GDLOCATION_RECEIVEDATA:
                // The body is the villageListData of the tapped address row.
                SendNotification("GdLocationCommand", notification.Body, GDLOCATION_RECEIVEDATA);
                break;


        }
    }

	/// <summary>
	/// 增加一个界面展示组件
	/// </summary>
	public GdLocationPage view { 
		get{ 
			return base.ViewComponent as GdLocationPage;
		} 
	}


}
