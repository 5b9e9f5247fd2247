//账户是否存在VO
public class SendBindTelVO
{
    /// <summary>
    /// Mobile and areaCode are separate strings, and all three start null.
    /// </summary>
    public string mobile;
    public string areaCode;
    public string verificationCode;
}
