/*
 * Mediates the house collection popup. Button clicks, the order-build reply and the download reply
 * are forwarded to HouseCollectionPOPCommand with their names as type. View-enter and house-load
 * events are handled here. Load failure and success each raise a global prompt through
 * GlobalPromptMediator's notification name; success first logs each needed resource and afterwards
 * shows MyCollection.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

public class HouseCollectionPOPMediator : Mediator
{
    #region 常变量
    /// <summary>
    /// Mediator的类名常量
    /// </summary>
    public new const string NAME = "HouseCollectionPOPMediator";
    /// <summary>
    /// Name
    /// </summary>
    public const string HOUSECOLLECTIONPOP_CANCELBTN_CLICK = "housecollectionpop_cancelbtn_click";
	/// <summary>
	/// Name
	/// </summary>
    public const string HOUSECOLLECTIONPOP_OKDOWNLOADBTN_CLICK = "housecollectionpop_okdownloadbtn_click";
    private static Dictionary<string, int> um;
    #endregion

    /// <summary>
    /// 构造方法
    /// </summary>
    /// <param name="mediatorName">模块名</param>
    /// <param name="viewComponent">关联的View实体</param>
    public HouseCollectionPOPMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) {}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> {HOUSECOLLECTIONPOP_CANCELBTN_CLICK,HOUSECOLLECTIONPOP_OKDOWNLOADBTN_CLICK,"view_enter_event","houseload_fail",
            "houseload_loading","houseload_successful" , "HouseDownloadPop","net_api_succeedbuild/house/v1/order/build"};
	}

	/// <summary>
	/// 通过Mediator获取消息中心传过来的事件通知，进行事情的处理
	/// </summary>
	/// <param name="notification">相应协议的Notification</param>
	public override void HandleNotification(INotification notification)
	{
		switch(notification.Name)
		{
            case HOUSECOLLECTIONPOP_CANCELBTN_CLICK:
				SendNotification(HouseCollectionPOPCommand.NAME,null , HOUSECOLLECTIONPOP_CANCELBTN_CLICK);
			    break;
             case HOUSECOLLECTIONPOP_OKDOWNLOADBTN_CLICK: 
				SendNotification(HouseCollectionPOPCommand.NAME,null , HOUSECOLLECTIONPOP_OKDOWNLOADBTN_CLICK);
			break;
            case "net_api_succeedbuild/house/v1/order/build":
                // The body is the order-build reply, passed on unchanged for the command to cast
                // to BackPreHouseVO.
                SendNotification(HouseCollectionPOPCommand.NAME, notification.Body, "net_api_succeedbuild/house/v1/order/build");
                break;
            case "view_enter_event":
                // view_enter_event is handled by any view that listens for it, so only this
                // popup's own entering reaches SetData.
                if (notification.Type == NAME)
                {
                    view.SetData(notification.Body);
                }
                break;
            case "houseload_fail":
                // The body is the prompt text, which GlobalPromptMediator forwards to
                // GlobalPromptCommand.
                SendNotification(GlobalPromptMediator.NAME, "户型下载失败");
                break;
            case "houseload_successful":
                // The body must be a List of strings, since the direct cast throws for any other
                // type. An empty list just logs nothing before the prompt.
                List<string> resNeed = (List<string>)notification.Body;
                for(int i= 0 ; i < resNeed.Count; i++)
                {
                    DebugConsole.Log(resNeed[i]);
                }
                SendNotification(GlobalPromptMediator.NAME, "户型下载成功");
                // MyCollection is shown after the success prompt, with no layer argument.
                SendNotification("ui_show_view", "MyCollection");
                break;

            case "HouseDownloadPop":
                // The body is the download reply, cast to BackDownHouseVO by the command.
                SendNotification(HouseCollectionPOPCommand.NAME, notification.Body, "HouseDownloadPop");
                break;
		}
	}

    /// <summary>
    /// 作用：获取该模块的视图组件
    /// </summary>
    public HouseCollectionPOPPage view{ get { return ViewComponent as HouseCollectionPOPPage; } }
}
