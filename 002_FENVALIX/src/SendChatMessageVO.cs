/// <summary>
/// 聊天消息传入参数
/// </summary>
public class SendChatMessageVO
{
    /// <summary>
    /// 消息类型
    /// </summary>
    public NimMessageType messageType;
    /// <summary>
    /// 消息内容
    /// </summary>
    public string data;
}

/// <summary>
/// 聊天消息结构体
/// </summary>
public class ChatMessageContent
{
    /// <summary>
    ///  文本为0，图片为1，音频为2
    /// </summary>
    public NIM.NIMMessageType messageType;

    //接收消息时为默认头像地址,发送消息时为个人头像昵称
    public string avatar;

    //文字内容
    public string text;

    //图片数据
    public ChatImageData imageData;

    //nim聊天对象
    public NIM.NIMIMMessage nimIMMessage;

    //触发类型聊天框纯文本显示还是富文本显示,内容文本显示
    public ChatItemType chatItemType;
}

/// <summary>
/// 聊天图片结构体
/// </summary>
public class ChatImageData
{
    /// <summary>
    /// 图片本地路径
    /// </summary>
    public string imgPath;
    /// <summary>
    /// 图片字节流数
    /// </summary>
    public byte[] imgData;
    /// <summary>
    /// 图片宽度
    /// </summary>
    public int imgWidth;
    /// <summary>
    /// 图片高度
    /// </summary>
    public int imgHeight;
}
