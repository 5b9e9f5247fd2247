/*
 * Routes the collection page's UI messages. Filter text, mask taps and long presses go straight
 * back to the page, while back, view entry, selection and delete requests go to the
 * FourDCollectionCommand notification with the original message name as the type. A delete reply
 * carrying the record id comes back here and removes that record from the page. The mediator keeps
 * no state of its own and reads the page through the view property on each call.
 */
using UnityEngine;
using System.Collections;
using PureMVC.Interfaces;
using System.Collections.Generic;


/// <summary>
/// 类名：FourDCollectionMediator.cs
/// 描述:FourD收藏Mediato,把View和Proxy连接在一起
/// 
/// </summary>
public class FourDCollectionMediator : PureMVC.Patterns.Mediator {
	//注册名称，也是宏定义名称
	public new const string NAME="FourDCollectionMediator";
    public const string FOURDCOLLECTION_BACK_CLICK = "fourdcollection_back_click";
    public const string FOURDCOLLECTION_SELECT4D_CLICK = "fourdcollection_select4d_click";
    public const string FOURDCOLLECTION_SELECT_CLICK = "fourdcollection_select_click";
    public const string FOURDCOLLECTION_MASK_CLICK = "fourdcollection_mask_click";
    public const string FOURDCOLLECTION_LONG_PRESS_CLICK = "fourdcollection_long_press_clic";
    public const string FOURDCOLLECTION_LONG_DELECT_CLICK = "fourdcollection_long_delect_click";
    public const string FOURDCOLLECTION_COLLECT_DATASUCCEES = "fourdcollection_collect_datasuccees";

	/// <summary>
	/// 构造函数
	/// </summary>
	/// <param name="mediatorName">注册名称</param>
	/// <param name="viewComponent">组件</param>
	public FourDCollectionMediator( string mediatorName=null, object viewComponent=null ):base(mediatorName, viewComponent)
	{
	}
	
	/// <summary>
	/// MVC注册消息列表容器
	/// </summary>
	public override IList<string> ListNotificationInterests ()
	{
        // These literal strings must equal the constant values above character for character,
        // because the switch below compares against the constants.
        return new List<string>
        { "fourdcollection_back_click", "fourdcollection_select4d_click", "view_enter_event", "fourdcollection_select_click", "fourdcollection_mask_click", "fourdcollection_long_press_clic", "fourdcollection_long_delect_click", "fourdcollection_collect_datasuccees"};
    }
	
	/// <summary>
	/// 业务处理
	/// </summary>
	/// <param name="notification"></param>
	public override void HandleNotification (PureMVC.Interfaces.INotification notification)
    {
        switch (notification.Name)
        {
            case FOURDCOLLECTION_SELECT4D_CLICK:
                // The body is the text from the search field, and the page filters its records by
                // title with it.
                view.SelectFourD(notification.Body.ToString());
                break;

            case FOURDCOLLECTION_BACK_CLICK:
                // The type carries the original message name so the command can tell its cases
                // apart; the body is null for back and view entry.
                SendNotification("FourDCollectionCommand", null, FOURDCOLLECTION_BACK_CLICK);
                break;
            case "view_enter_event":
                SendNotification("FourDCollectionCommand", null, "view_enter_event");
                break;
            case FOURDCOLLECTION_SELECT_CLICK:
                SendNotification("FourDCollectionCommand", notification.Body, FOURDCOLLECTION_SELECT_CLICK);
                break;
            case FOURDCOLLECTION_MASK_CLICK:
                view.ReshMask();
                break;
            case FOURDCOLLECTION_LONG_PRESS_CLICK:
                // The body is the long-pressed cell item, which the page stores so a later mask
                // tap can hide its overlay.
                view.ReshDelete(notification.Body);
                break;
            case FOURDCOLLECTION_LONG_DELECT_CLICK:
                SendNotification("FourDCollectionCommand", notification.Body, FOURDCOLLECTION_LONG_DELECT_CLICK);
                break;
            case FOURDCOLLECTION_COLLECT_DATASUCCEES:
                DebugConsole.Log("删除此消息》》》》" + notification.Body.ToString());
                // The body is the id of the deleted record, matched against each record's
                // shareRecordId.
                view.DeleteCollectionFourD(notification.Body.ToString());
                break;
        }
	}

	/// <summary>
	/// 增加一个界面展示组件
	/// </summary>
	public FourDCollectionPage view { 
		get{ 
			return base.ViewComponent as FourDCollectionPage;
		} 
	}


}
