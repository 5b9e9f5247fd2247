/// <summary>
/// 邮箱注册参数
/// </summary>
public class SendEmailRegistVO
{
    /// <summary>
    /// The emailed code is sent with the new account's password.
    /// </summary>
    public string email;
    public string verificationCode;
    public string password;
}
