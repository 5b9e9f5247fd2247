/// <summary>
/// A pre-house result: order id and int free flag.
/// </summary>
public class BackPreHouseVO
{
    public string orderId;
    public int isFree;
}
