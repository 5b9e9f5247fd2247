/// <summary>
/// 创建小区传入参数
/// </summary>
public class SendCreatCommunityVO
{
    /// <summary>
    /// Same nine fields in the same order as SendCommunityCreatCommunityVO, with the region as four
    /// adcode strings.
    /// </summary>
    public string name;
    public string countryAdcode;
    public string provinceAdcode;
    public string cityAdcode;
    public string countyAdcode;
    public string addr;
    public double longitude;
    public double latitude;
    public string description;
}
