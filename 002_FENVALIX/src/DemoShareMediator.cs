/*
 * Maps the share popup's confirm and cancel clicks to DemoShareCommand, with the click name as the
 * command's Type. Confirm passes its notification body along, while cancel sends none. DATA_CHANGE
 * is listed but not handled here.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 选取好友拿数据
/// </summary>
public class DemoShareMediator : Mediator
{
    public new const string NAME = "DemoShareMediator";

    public const string DEMO_CLICK = "DemoShareMediatordemo_click";
    public const string CANCLE_CLICK = "DemoShareMediatorcancle_click";


    public const string DATA_CHANGE = "DemoShareMediatordata_change";


    public DemoShareMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {

    }

    public override IList<string> ListNotificationInterests()
    {
        // Only names in this list reach HandleNotification; DATA_CHANGE reaches the command by
        // being sent straight to DemoShareCommand.NAME.
        return new List<string>
      {
DEMO_CLICK,
CANCLE_CLICK,
DATA_CHANGE
        };
    }

    public override void HandleNotification(INotification notification)
    {
        string nName = notification.Name;

        switch (nName)
        {
            case DEMO_CLICK:
                // The page dispatches this with a null body, so the command relies on the friend
                // stored in DemoShareProxy.
                SendNotification(DemoShareCommand.NAME, notification.Body, DEMO_CLICK);
                break;
            case CANCLE_CLICK:

                SendNotification(DemoShareCommand.NAME, null, CANCLE_CLICK);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// 获取视图
    /// </summary>
    public DemoSharePage view
    {
        get
        {
            return ViewComponent as DemoSharePage;
        }
    }
}
