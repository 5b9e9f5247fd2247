/// <summary>
/// 邮箱找回密码参数
/// </summary>
public class SendEmailFindLoginPasswordVO
{
    /// <summary>
    /// Email, password and verification code are strings that start null.
    /// </summary>
    public string email;
    public string password;
    public string verificationCode;
}
