/// <summary>
/// 添加好友参数
/// </summary>
public class SendAddFriendVO
{
    /// <summary>
    /// 用户id
    /// </summary>
    public string userId;
    /// <summary>
    /// 用户对应appId
    /// </summary>
    public int appid;
    /// <summary>
    /// 添加好友时填写的好友备注
    /// </summary>
    public string content;
}
