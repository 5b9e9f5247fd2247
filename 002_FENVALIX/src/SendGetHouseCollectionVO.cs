//获取房型搜藏
public class SendGetHouseCollectionVO
{
    /// <summary>
    /// Paging and filter values are ints that default to 0 when unset.
    /// </summary>
    public int pageSize;
    public int areaPeriod;
    public int roomNum;
    public int pageNo;
}
