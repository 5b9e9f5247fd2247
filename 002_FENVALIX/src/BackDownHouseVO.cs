//下载户型返回值
public class BackDownHouseVO
{
    public string houseFileUrl;
    /// <summary>
    /// Both values are kept as the plain strings received.
    /// </summary>
    public string homeHouseId;
}
