/// <summary>
/// Account query result: a double amount and int status.
/// </summary>
public class BackQueryAccountVO
{
    public double amount;
    public int status;
}
