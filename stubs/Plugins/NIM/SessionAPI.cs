// Stand-in for the NetEase IM SDK's NIM.Session types (see README): unread counts per session,
// raised by messages received through the TalkAPI stand-in.
using System.Collections.Generic;
using UnityEngine;

namespace NIM.Session
{
    public enum NIMSessionType
    {
        kNIMSessionTypeP2P = 0,
        kNIMSessionTypeTeam = 1,
    }

    public class SessionInfo
    {
        public string Id { get; set; }
        public NIMSessionType SessionType { get; set; }
        public int UnreadCount { get; set; }
    }

    public delegate void SessionChangeHandler(int resCode, SessionInfo result);

    public static class SessionAPI
    {
        private static readonly Dictionary<string, SessionInfo> sessions = new Dictionary<string, SessionInfo>();

        internal static void AddUnread(string id, NIMSessionType type)
        {
            Get(id, type).UnreadCount++;
        }

        /// <summary>Clears the session's unread count and answers with the session (code 200).</summary>
        public static void SetUnreadCountZero(NIMSessionType type, string id, SessionChangeHandler handler)
        {
            SessionInfo info = Get(id, type);
            info.UnreadCount = 0;
            if (handler != null) StandIn.Post(() => handler(200, info));
        }

        private static SessionInfo Get(string id, NIMSessionType type)
        {
            string key = type + "/" + id;
            SessionInfo info;
            if (!sessions.TryGetValue(key, out info))
            {
                info = new SessionInfo { Id = id, SessionType = type };
                sessions[key] = info;
            }
            return info;
        }
    }
}
