/// <summary>
/// 支付宝支付渠道
/// </summary>
public class SendPayVO
{
    /// <summary>
    /// Payment id together with the pay password.
    /// </summary>
    public string payId;
    public string payPwd;
}
