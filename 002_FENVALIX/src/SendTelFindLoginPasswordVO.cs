/// <summary>
/// 手机找回登录密码传入参数
/// </summary>
public class SendTelFindLoginPasswordVO
{
    /// <summary>
    /// Area code and mobile are separate strings, and all four start null.
    /// </summary>
    public string areaCode;
    public string mobile;
    public string password;
    public string verificationCode;
}
