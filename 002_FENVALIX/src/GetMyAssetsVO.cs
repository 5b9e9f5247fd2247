/// <summary>
/// Asset result: a double amount and int status.
/// </summary>
public class GetMyAssetsVO
{
    public double amount;
    public int status;
}
