/// <summary>
/// 聊天列表里附加显示的一条消息：IM 消息、图片数据、是否为服务器图片、显示在哪一侧
/// </summary>
public class NIMIMMessageWrite
{
    public NIM.NIMIMMessage NIMIMMessage;
    /// <summary>
    /// Image path, bytes and size, as NimImageHelper fills a ChatImageData.
    /// </summary>
    public ChatImageData imgData;
    public bool isServerImage;
    public ChatItemType ChatItemType;
}
