/*
 * Routes a successful share-message result by the notification's Type, either to the message
 * manager or to a PureMVC view request.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class AnalysisSharemessagesendCommand : SimpleCommand
{
    public AnalysisSharemessagesendCommand() { }

    public override void Execute(INotification notification)
    {
        QCResultVO body = (QCResultVO)notification.Body;
        if (body == null)
        {
            return;
        }

        // Only code 0 continues; a failed result, or a Type other than the three below, produces
        // no output.
        if(body.code == 0)
        {
            if(notification.Type == "QC4D")
            {
                // "QC4D" and "4DMessage" go out through the message manager under different names,
                // each with the same request path as its type.
                RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("ShareMessageCommand", null, "net_api_succeedresource/shareRecord/v1/msg/add");
            }else if(notification.Type == "4DMessage")
            {
                RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("Share4DMessageCommand", null, "net_api_succeedresource/shareRecord/v1/msg/add");
            }
            else if (notification.Type == "Share")
            {
                // "Share" instead shows a home view through PureMVC, not through the message
                // manager.
                UIViewVO views = new UIViewVO("QCHomeUI", "LayerUI", "NONONO");
                SendNotification("ui_show_view_data", views);
            }
        }
    }
}
