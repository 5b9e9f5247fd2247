/// <summary>
/// 获取支付宝支付参数
/// </summary>
public class SendPaymentVO
{
    /// <summary>
    /// Order id for which payment parameters are requested.
    /// </summary>
    public string orderId;
}
