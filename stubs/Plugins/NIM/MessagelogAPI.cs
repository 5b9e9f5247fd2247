// Stand-in for the NetEase IM SDK's NIM.Messagelog.MessagelogAPI (see README): answers from the
// messages kept by the TalkAPI stand-in.
using System.Collections.Generic;
using NIM.Session;
using UnityEngine;

namespace NIM.Messagelog
{
    public class MsglogQueryResult
    {
        public int Count { get; set; }
        public NIMIMMessage[] MsglogCollection { get; set; }
    }

    public delegate void QueryMsglogResultDelegate(ResponseCode code, string accountId, NIMSessionType sType, MsglogQueryResult result);

    public static class MessagelogAPI
    {
        /// <summary>
        /// The newest limit messages between the logged-in account and accountId that are older than
        /// anchorTimetag (0: no bound), newest first. The answer comes on the main loop.
        /// </summary>
        public static void QueryMsglogLocally(string accountId, NIMSessionType sType, int limit, long anchorTimetag, QueryMsglogResultDelegate action)
        {
            List<NIMIMMessage> found = new List<NIMIMMessage>();
            List<NIMIMMessage> log;
            if (ClientAPI.Account != null && TalkAPI.Conversations.TryGetValue(TalkAPI.ConversationKey(ClientAPI.Account, accountId), out log))
            {
                for (int i = log.Count - 1; i >= 0 && found.Count < limit; i--)
                {
                    if (log[i].SessionType == sType && (anchorTimetag == 0 || log[i].TimeStamp < anchorTimetag))
                        found.Add(log[i]);
                }
            }
            MsglogQueryResult result = new MsglogQueryResult { Count = found.Count, MsglogCollection = found.ToArray() };
            ResponseCode code = ClientAPI.Account == null ? ResponseCode.kNIMResForbidden : ResponseCode.kNIMResSuccess;
            if (action != null) StandIn.Post(() => action(code, accountId, sType, result));
        }
    }
}
