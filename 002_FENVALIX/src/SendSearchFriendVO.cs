/// <summary>
/// 搜索好友参数
/// </summary>
public class SendSearchFriendVO
{
    /// <summary>
    /// One free-text field to search friends by.
    /// </summary>
    public string field;
}
