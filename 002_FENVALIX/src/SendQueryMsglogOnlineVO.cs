/*
 * Holds the account, session type, limit, start and end time tags, end message id and two boolean
 * flags for an online log query.
 */
using NIM.Session;

/// <summary>
/// 拉取在线会话记录参数信息
/// </summary>
public class SendQueryMsglogOnlineVO
{
    public string accountId;
    public NIMSessionType sType;
    public int limit;
    public long sTimetag;
    public long eTimetag;
    public long endMsgId;
    public bool reverse;
    public bool saveLocal;
}
