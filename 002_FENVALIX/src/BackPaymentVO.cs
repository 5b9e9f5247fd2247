/// <summary>
/// Holds one payment data string.
/// </summary>
public class BackPaymentVO
{
    public string data;
}
