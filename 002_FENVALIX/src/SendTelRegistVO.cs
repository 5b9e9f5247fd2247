/// <summary>
/// 手机注册参数
/// </summary>
public class SendTelRegistVO
{
    /// <summary>
    /// Same four string fields as SendTelFindLoginPasswordVO, in a different order.
    /// </summary>
    public string areaCode;
    public string mobile;
    public string verificationCode;
    public string password;
}
