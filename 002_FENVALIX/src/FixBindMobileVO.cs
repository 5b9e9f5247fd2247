//修改绑定手机号参数
public class FixBindMobileVO
{
    /// <summary>
    /// All four fields default to null until the caller assigns them.
    /// </summary>
    public string verificationCode;
    public string areaCode;
    public string mobile;
    public string oldVerificationCode;
}
