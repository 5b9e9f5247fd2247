/// <summary>
/// 获取邮箱验证码
/// </summary>
public class SendGetEmailCodeVO
{
    /// <summary>
    /// type selects what the code is requested for; values are set by callers.
    /// </summary>
    public string email;
    public int type;
}
