/// <summary>
/// 登录传参
/// </summary>
public class SendLoginVO
{
    /// <summary>
    /// Defaults are empty strings, so an unset field is sent as empty rather than null.
    /// </summary>
    public string account = string.Empty;
    public string password = string.Empty;
}
