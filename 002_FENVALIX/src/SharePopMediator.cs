/*
 * Receives the share popup's UI notifications and relays each one to SharePopCommand as a
 * notification named SharePopCommand.NAME whose type is the original name. Bodies pass through
 * unchanged for the dropdown index, the typed text and the view entry. Each constant is NAME plus
 * a suffix, so SHARE_CLICK is "SharePopMediatorshare_click", and the command's switch matches on
 * these strings.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using RALNOZA;

/// <summary>
/// 控制层代理
/// </summary>
public class SharePopMediator : Mediator
{

    /// <summary>
    /// 命名
    /// </summary>
    public const string NAME = "SharePopMediator";
    /// <summary>
    /// 分享按钮
    /// </summary>
    public const string SHARE_CLICK = NAME + "share_click";


    /// <summary>
    /// 发送按钮
    /// </summary>
    public const string SEND_CLICK = NAME + "send_click";


    /// <summary>
    /// 取消按钮
    /// </summary>
    public const string CANCLE_CLICK = NAME + "cancle_click";

    /// <summary>
    /// 卷时间切换
    /// </summary>
    public const string VALIDITY_DROP = NAME + "validity_drop";

    /// <summary>
    /// 给好友说话
    /// </summary>
    public const string SATTOFRIEND= NAME + "saytofriend";


    /// <summary>
    /// 数据改变
    /// </summary>
    public const string DATA_CHANGE = NAME + "data_change";
   
     /// <summary>
     /// Only the names listed here reach HandleNotification; DATA_CHANGE is listed but has no case
     /// there.
     /// </summary>
     public override IList<string> ListNotificationInterests() {
        return new List<string> {
            SHARE_CLICK,
            SEND_CLICK,
            CANCLE_CLICK,      
            VALIDITY_DROP,
            SATTOFRIEND,           
            DATA_CHANGE,
            UIViewBase.EVENT_VIEW_ENTER
        };
}

   
  
    public override void HandleNotification(INotification notification) {
        switch (notification.Name) {
            case SHARE_CLICK:
                // The page's sprite counter advances here and the proxy's type counter advances in
                // the command; both start from zero on each showing, so they stay in step.
                view.ReshShareState();
                SendNotification(SharePopCommand.NAME, null, SHARE_CLICK);
                break;
            case SEND_CLICK:
                SendNotification(SharePopCommand.NAME, null, SEND_CLICK);
                break;
            case CANCLE_CLICK:
                SendNotification(SharePopCommand.NAME, null, CANCLE_CLICK);
                break;
            case VALIDITY_DROP:
                SendNotification(SharePopCommand.NAME, notification.Body, VALIDITY_DROP);
                break;
            case SATTOFRIEND:
                DebugConsole.Log(notification.Body.ToString());
                SendNotification(SharePopCommand.NAME, notification.Body, SATTOFRIEND);
                break;
            case UIViewBase.EVENT_VIEW_ENTER:
                // Entering with no body, or another view's entering, is ignored, so InitData never
                // runs with a null or foreign body.
                if (notification.Type == NAME && notification.Body != null) {
                   SendNotification(SharePopCommand.NAME, notification.Body, UIViewBase.EVENT_VIEW_ENTER);
                }
                break;
        }
    }

    //构造方法 
    public SharePopMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }

    /// <summary>
    /// 获取视图（界面）
    /// </summary>
    public new SharePopPage view
    {
        get
        {
            // Casts the registered view component, giving null when it is not a SharePopPage.
            return ViewComponent as SharePopPage;
        }
    }
}
