/// <summary>
/// 创建小区传入参数
/// </summary>
public class SendCommunityCreatCommunityVO
{
    public string name;
    /// <summary>
    /// The region is sent as four separate adcode strings, country down to county, and the
    /// coordinates default to 0.
    /// </summary>
    public string countryAdcode;
    public string provinceAdcode;
    public string cityAdcode;
    public string countyAdcode;
    public string addr;
    public double longitude;
    public double latitude;
    public string description;
}
