/// <summary>
/// 修改消费密码传入参数
/// </summary>
public class SendPayChangePasswordCodeVO
{
    public string VerificationCode;
    /// <summary>
    /// Paypassword and PayAgainpassword are separate strings, and this class does not compare them.
    /// </summary>
    public string Paypassword;
    public string PayAgainpassword;
}
