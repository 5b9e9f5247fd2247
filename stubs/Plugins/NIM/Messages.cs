// Stand-in for the NetEase IM SDK's message classes (NIM namespace, see README).
using NIM.Session;

namespace NIM
{
    public enum NIMMessageType
    {
        kNIMMessageTypeText = 0,
        kNIMMessageTypeImage = 1,
        kNIMMessageTypeAudio = 2,
    }

    public enum ResponseCode
    {
        kNIMResSuccess = 200,
        kNIMResUidPassError = 302,
        kNIMResForbidden = 403,
    }

    /// <summary>A chat message; SenderID is filled in by the stand-in when it is sent.</summary>
    public class NIMIMMessage
    {
        public string SenderID { get; set; }
        public string ReceiverID { get; set; }
        public NIMSessionType SessionType { get; set; }
        public long TimeStamp { get; set; }
        public string ClientMsgID { get; set; }
        public string LocalFilePath { get; set; }
        public NIMMessageType MessageType { get; set; }
        public bool Roaming { get; set; }
        public bool SavedOffline { get; set; }
        public bool ServerSaveHistory { get; set; }
    }

    public class NIMTextMessage : NIMIMMessage
    {
        public string TextContent { get; set; }

        public NIMTextMessage()
        {
            MessageType = NIMMessageType.kNIMMessageTypeText;
        }
    }

    public class NIMImageMessage : NIMIMMessage
    {
        public NIMImageAttachment ImageAttachment { get; set; }

        public NIMImageMessage()
        {
            MessageType = NIMMessageType.kNIMMessageTypeImage;
        }
    }

    public class NIMAudioMessage : NIMIMMessage
    {
        public NIMAudioAttachment AudioAttachment { get; set; }

        public NIMAudioMessage()
        {
            MessageType = NIMMessageType.kNIMMessageTypeAudio;
        }
    }

    public class NIMFileAttachment
    {
        public string MD5 { get; set; }
        public string RemoteUrl { get; set; }
        public string DisplayName { get; set; }
        public string FileExtension { get; set; }
    }

    public class NIMImageAttachment : NIMFileAttachment
    {
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class NIMAudioAttachment : NIMFileAttachment
    {
        public int Duration { get; set; }
    }
}
