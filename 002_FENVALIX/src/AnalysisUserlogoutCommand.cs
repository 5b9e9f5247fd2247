/*
 * On a successful logout result, clears the in-memory auth code and the two stored login keys,
 * then broadcasts the logout event. Local state is cleared first, so listeners to that event
 * already see the logged-out state.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class AnalysisUserlogoutCommand : SimpleCommand
{
    /// <summary>
    /// 解析用户注销数据
    /// </summary>
    public AnalysisUserlogoutCommand() { }

    public override void Execute(INotification notification)
    {
        QCResultVO body = (QCResultVO)notification.Body;
        if (body == null)
        {
            return;
        }

        if (body.code == 0)
        {
            AppProxy.instance.ResetAuthCode();
            string key_auth_code = "qc_auth_code";
            string key_auto_login = "qc_automatic_login";
            // Each key is deleted only when it holds a value: a non-empty auth code, or an
            // automatic-login flag that is true.
            if (!string.IsNullOrEmpty(PlayerPrefsManager.GetString(key_auth_code)))
            {
                PlayerPrefsManager.DeleteKey(key_auth_code);
            }
            if (PlayerPrefsManager.GetBoolean(key_auto_login))
            {
                PlayerPrefsManager.DeleteKey(key_auto_login);
            }
            // Sent last, with no payload, once the stored credentials are gone.
            RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("net_api_succeeduser/logout/v1/user/out", null, string.Empty);
        }
    }
}
