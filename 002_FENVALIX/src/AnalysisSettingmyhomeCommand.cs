/*
 * Handles the result of the home-settings update request and announces success; a null body is
 * ignored, and a non-zero code does nothing.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class AnalysisSettingmyhomeCommand : SimpleCommand
{
    public AnalysisSettingmyhomeCommand() { }

    public override void Execute(INotification notification)
    {
        QCResultVO body = (QCResultVO)notification.Body;
        if (body == null)
        {
            return;
        }

        if (body.code == 0)
        {
            // A code of 0 counts as success, and only then is the update event broadcast, with no
            // payload.
            RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("net_api_succeedbuild/user/v1/home/update",null, string.Empty);
        }
    }
}
