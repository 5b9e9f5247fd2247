/// <summary>
/// 手机消息
/// </summary>
public class SendTelNewsVO
{
    /// <summary>
    /// Area code and mobile number for the phone message request.
    /// </summary>
    public string AreaCode;
    public string mobile;
}
