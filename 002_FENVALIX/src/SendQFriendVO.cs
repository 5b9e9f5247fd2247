/// <summary>
/// 好友详情
/// </summary>
public class SendQFriendVO
{
    /// <summary>
    /// type defaults to the string "0", not to an int.
    /// </summary>
    public long buddyUserId;
    public string type = "0";
}
