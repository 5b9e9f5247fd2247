/// <summary>
/// 创建修改小区户型传入参数
/// </summary>
public class SendCreatHouseTypeVO
{
    /// <summary>
    /// 户型Id
    /// </summary>
    public string userUploadUrl;
    /// <summary>
    /// 室号
    /// </summary>
    public string houseId;
    /// <summary>
    /// 室数量
    /// </summary>
    public int roomNum;
    /// <summary>
    /// 街道ID
    /// </summary>
    public string villageId;
    /// <summary>
    /// 面积区间id
    /// </summary>
    public float area;
}
