/// <summary>
/// 登录传参
/// </summary>
public class SendQCLoginVO
{
    /// <summary>
    /// Defaults are empty strings rather than null.
    /// </summary>
    public string loginName = string.Empty;
    public string pwd = string.Empty;
}
