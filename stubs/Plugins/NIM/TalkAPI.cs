// Stand-in for the NetEase IM SDK's NIM.TalkAPI (see README): sent messages are kept in memory per
// conversation; a message whose receiver is the logged-in account reaches OnReceiveMessageHandler.
using System.Collections.Generic;
using NIM.Session;
using UnityEngine;

namespace NIM
{
    public static class TalkAPI
    {
        public delegate void ReportUploadProgressDelegate(long uploadedSize, long totalSize);
        public delegate void ReceiveMessageDelegate(NIMIMMessage message);
        public delegate void SendMessageAckDelegate(ResponseCode code, NIMIMMessage message);

        public static event ReceiveMessageDelegate OnReceiveMessageHandler;
        public static event SendMessageAckDelegate OnSendMessageCompleted;

        /// <summary>Every message sent, keyed by its two accounts (see ConversationKey).</summary>
        internal static readonly Dictionary<string, List<NIMIMMessage>> Conversations = new Dictionary<string, List<NIMIMMessage>>();

        /// <summary>
        /// Sends message from the logged-in account to message.ReceiverID. Without a login it is
        /// refused (the ack says kNIMResForbidden) and not kept.
        /// </summary>
        public static void SendMessage(NIMIMMessage message, ReportUploadProgressDelegate action = null)
        {
            string sender = ClientAPI.Account;
            if (sender == null)
            {
                StandIn.Post(() => { if (OnSendMessageCompleted != null) OnSendMessageCompleted(ResponseCode.kNIMResForbidden, message); });
                return;
            }
            message.SenderID = sender;
            string key = ConversationKey(sender, message.ReceiverID);
            List<NIMIMMessage> log;
            if (!Conversations.TryGetValue(key, out log))
            {
                log = new List<NIMIMMessage>();
                Conversations[key] = log;
            }
            log.Add(message);
            StandIn.Post(() =>
            {
                if (action != null) action(1, 1);
                if (OnSendMessageCompleted != null) OnSendMessageCompleted(ResponseCode.kNIMResSuccess, message);
                if (message.ReceiverID == ClientAPI.Account)
                {
                    SessionAPI.AddUnread(message.SenderID, message.SessionType);
                    if (OnReceiveMessageHandler != null) OnReceiveMessageHandler(message);
                }
            });
        }

        internal static string ConversationKey(string a, string b)
        {
            return string.CompareOrdinal(a, b) < 0 ? a + "\n" + b : b + "\n" + a;
        }
    }
}
