/// <summary>
/// 获取我的账单传入参数
/// </summary>
public class SendGetBillListVO
{
    /// <summary>
    /// Paging only for the bill list.
    /// </summary>
    public int pageNo;
    public int pageSize;
}
