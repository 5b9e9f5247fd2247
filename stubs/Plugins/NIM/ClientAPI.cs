// Stand-in for the NetEase IM SDK's NIM.ClientAPI (see README): login keeps the account whose
// messages the other APIs then work with; no network.
using UnityEngine;

namespace NIM
{
    public enum NIMLogoutType
    {
        kNIMLogoutChangeAccout = 1,
        kNIMLogoutKickout = 2,
        kNIMLogoutAppExit = 3,
    }

    public class NIMLoginResult
    {
        public ResponseCode Code { get; set; }
    }

    public class NIMLogoutResult
    {
        public ResponseCode Code { get; set; }
    }

    public static class ClientAPI
    {
        public delegate void LoginResultDelegate(NIMLoginResult result);
        public delegate void LogoutResultDelegate(NIMLogoutResult result);

        /// <summary>The logged-in account, or null.</summary>
        internal static string Account;

        /// <summary>
        /// Logs account in; an empty account or token is refused. The result comes on the main loop.
        /// </summary>
        public static void Login(string appKey, string account, string token, LoginResultDelegate handler)
        {
            bool ok = !string.IsNullOrEmpty(account) && !string.IsNullOrEmpty(token);
            if (ok)
            {
                Account = account;
            }
            NIMLoginResult result = new NIMLoginResult { Code = ok ? ResponseCode.kNIMResSuccess : ResponseCode.kNIMResUidPassError };
            if (handler != null) StandIn.Post(() => handler(result));
        }

        public static void Logout(NIMLogoutType logoutType, LogoutResultDelegate handler)
        {
            Account = null;
            NIMLogoutResult result = new NIMLogoutResult { Code = ResponseCode.kNIMResSuccess };
            if (handler != null) StandIn.Post(() => handler(result));
        }
    }
}
