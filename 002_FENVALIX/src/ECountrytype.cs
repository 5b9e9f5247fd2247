/// <summary>
/// 国家（值为 Country 表的 id）
/// </summary>
public enum ECountrytype
{
    China = 1,
    HongKong = 2,
    Macau = 3,
}
