/// <summary>
/// Prepayment figures: balance, amount to pay and payment id.
/// </summary>
public class PrepaymentVO
{
    public double balanceAmount;
    public double payAmount;
    public string payId;
}
