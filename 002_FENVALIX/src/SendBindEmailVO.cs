/// <summary>
/// 绑定邮箱参数
/// </summary>
public class SendBindEmailVO
{
    /// <summary>
    /// The address and the code sent to it are submitted together.
    /// </summary>
    public string email;
    public string verificationCode;
}
