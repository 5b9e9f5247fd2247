/// <summary>
/// Result of creating a house type: an order id and int free flag.
/// </summary>
public class BackCreatHouseTypeVO
{
    public string orderId;
    public int isFree;
}
