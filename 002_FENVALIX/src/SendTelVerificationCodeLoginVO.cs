/// <summary>
/// 手机登录参数
/// </summary>
public class SendTelVerificationCodeLoginVO
{
    /// <summary>
    /// Login by login name plus the SMS code, with no password.
    /// </summary>
    public string loginName;
    public string verificationCode;
}
