/// <summary>
/// 获取短信验证码参数
/// </summary>
public class SendGetTelCodeVO
{
    /// <summary>
    /// type selects what the SMS code is for; areaCode goes with mobile.
    /// </summary>
    public string mobile;
    public int type;
    public string areaCode;
}
