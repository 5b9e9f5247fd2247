/*
 * Reacts to a successful mobile verification-code login by sending the login notification and
 * turning on automatic login.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class AnalysisTel_verificationcodeloginCommand : SimpleCommand
{
    public AnalysisTel_verificationcodeloginCommand() { }

    public override void Execute(INotification notification)
    {
        QCResultVO body = (QCResultVO)notification.Body;
        if (body == null)
        {
            return;
        }

        if (body.code == 0)
        {
            SendNotification("QCVerificationCodeLoginCommand", null, "net_api_succeeduser/login/v1/mobile/code/login");

            // The flag is stored after the notification is sent, so anything PureMVC runs
            // synchronously for that notification still reads the earlier value.
            PlayerPrefsManager.SetBoolean("qc_automatic_login", true);
        }
    }
}
