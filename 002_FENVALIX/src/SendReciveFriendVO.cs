/// <summary>
/// 处理好友请求传入参数
/// </summary>
public class SendReciveFriendVO
{
    /// <summary>
    /// Id of the friend request; status 0 means pending and 1 means handled.
    /// </summary>
    public long id;
    /// <summary>
    /// 状态，0未处理；1已处理
    /// </summary>
    public int status;
}
