/// <summary>
/// 查询小区列表传入参数
/// </summary>
public class SendCommunitySelectListVO
{
    /// <summary>
    /// Both filters start as empty strings rather than null when left unset.
    /// </summary>
    public string name = string.Empty;
    public string adcode = string.Empty;
}
