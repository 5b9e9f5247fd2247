/// <summary>
/// 小区标识对应户型列表传入参数
/// </summary>
public class SendCommunityYesHouseTypeVO
{
    /// <summary>
    /// Community id, followed by paging and the room count and area range filters.
    /// </summary>
    public string id;
    public int pageNo;
    public int pageSize;
    /// <summary>
    /// 室数量
    /// </summary>
    public int roomNum;
    /// <summary>
    /// 面积区间id
    /// </summary>
    public int areaPeriod;
}
