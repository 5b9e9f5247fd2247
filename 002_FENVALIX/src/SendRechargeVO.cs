/// <summary>
/// 充值传入参数
/// </summary>
public class SendRechargeVO
{
    public string templateId;
    /// <summary>
    /// All four values, including isTemplate and amount, are strings, not booleans or numbers.
    /// </summary>
    public string isTemplate;
    public string tradeType;
    public string amount;
}
