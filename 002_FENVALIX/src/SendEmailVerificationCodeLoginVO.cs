/// <summary>
/// 邮箱登录参数
/// </summary>
public class SendEmailVerificationCodeLoginVO
{
    /// <summary>
    /// Login by login name plus the emailed code, with no password.
    /// </summary>
    public string loginName;
    public string verificationCode;
}
