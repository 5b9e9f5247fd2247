using NIM;
using NIM.Session;
using RALNOZA.Core.Manager;

/// <summary>
/// 向好友发送 IM 消息："text" 为文字，"4D" 为 4D 卡片（内容为卡片数据的文字）
/// </summary>
public class NimSDKManager : TSingleton<NimSDKManager>
{
    public void SendMessager(string kind, string receiverId, string data)
    {
        // Both kinds travel as text messages; the 4D card keeps its data as the text.
        NIMTextMessage message = new NIMTextMessage();
        message.ReceiverID = receiverId;
        message.SessionType = NIMSessionType.kNIMSessionTypeP2P;
        message.TimeStamp = UnityUtilTools.GetNowMilliseconds();
        message.TextContent = data;
        message.Roaming = true;
        message.SavedOffline = true;
        message.ServerSaveHistory = true;
        TalkAPI.SendMessage(message, null);
    }
}
