/// <summary>
/// 收藏（1）  点赞（2）传入参数
/// </summary>
public class SendCollectMessageVO
{
    public string shareRecordId;

    /// <summary>
    /// The summary gives 1 for collect and 2 for like, and nothing here checks the value.
    /// </summary>
    public int type;
}

public class ChatAudioData
{

    public string audioPath;
    public int duration;
}
public class ChatUnreadCount {
    public int totalUnreadCount;//总未读数

    public string friendsID;//好友ID

    public int friendsUnreadCount;//好友对应未读数
}
/// <summary>
/// Pairs a chat item type with an image path, a numeric path kind and raw image bytes.
/// </summary>
public class LocalDatabaseHelper
{
    public ChatItemType chatItemType;
    public int imgPathType;
    public string path;
    public byte[] imgByte;
}
