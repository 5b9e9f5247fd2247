/// <summary>
/// 查询小区详情
/// </summary>
public class SendCommunityInfoVO
{
    /// <summary>
    /// Community id whose details are requested.
    /// </summary>
    public string id;
}
