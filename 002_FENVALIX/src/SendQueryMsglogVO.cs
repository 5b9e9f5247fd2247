using NIM.Session;

/// <summary>
/// 拉取会话记录参数信息
/// </summary>
public class SendQueryMsglogVO
{
    //账户ID
    public string accountId;

    /// <summary>
    /// limit caps how many records are pulled, and msgAnchorTimetag is the anchor time.
    /// </summary>
    public NIMSessionType sType;

    //拉取最大数目
    public int limit;

    public long msgAnchorTimetag;
}
