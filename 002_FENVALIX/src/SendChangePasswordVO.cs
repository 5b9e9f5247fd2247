/// <summary>
/// 修改密码参数
/// </summary>
public class SendChangePasswordVO
{
    /// <summary>
    /// The new password is accepted only together with a verification code.
    /// </summary>
    public string verificationCode;
    public string pwd;
}
