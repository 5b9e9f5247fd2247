/// <summary>
/// An order result: order id and int free flag.
/// </summary>
public class BackOrderVO
{
    public string orderId;
    public int isFree;
}
