/// <summary>
/// 设置消费密码传入参数
/// </summary>
public class SendPaySetPasswordVO
{
    /// <summary>
    /// The pay password is sent twice when setting it.
    /// </summary>
    public string PayPassword;
    public string PayAgainPassword;
}
