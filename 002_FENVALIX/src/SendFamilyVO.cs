/// <summary>
/// 交友传入参数
/// </summary>
public class SendFamilyVO
{
    /// <summary>
    /// Paging only: page number and page size.
    /// </summary>
    public int pageNo;
    public int pageSize;
}
