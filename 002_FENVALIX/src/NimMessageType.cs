/// <summary>
/// 聊天消息种类
/// </summary>
public enum NimMessageType
{
    Text,
    Image,
    Msg4D,
}
