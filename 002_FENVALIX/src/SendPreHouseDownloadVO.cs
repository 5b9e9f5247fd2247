/// <summary>
/// 查询预下载队列
/// </summary>
public class SendPreHouseDownloadVO
{
    /// <summary>
    /// House whose pre-download queue is queried.
    /// </summary>
    public string houseId;
}
