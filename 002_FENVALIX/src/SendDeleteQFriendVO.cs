/// <summary>
/// 删除好友
/// </summary>
public class SendDeleteQFriendVO
{
    /// <summary>
    /// Friend's user id as a long, matching the other friend requests.
    /// </summary>
    public long buddyUserId;
}
