/// <summary>
/// 设置好友参数
/// </summary>
public class SendQFriendSetVO
{
    /// <summary>
    /// showMessage and isCome are ints used as flags.
    /// </summary>
    public long buddyUserId;
    /// <summary>
    /// 显示消息
    /// </summary>
    public int showMessage;
    /// <summary>
    /// 仅4d
    /// </summary>
    public int isCome;
    /// <summary>
    /// 租客或围脖
    /// </summary>
    public string buddyNode;
}
