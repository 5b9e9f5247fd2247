/// <summary>
/// 申请添加好友：对方用户 id、应用 id、验证信息
/// </summary>
public class SendQRCodeResultVO
{
    public string userId;
    public int appId;
    public string content;

    public SendQRCodeResultVO()
    {
    }

    /// <summary>
    /// Leaves content unset, while the parameterless constructor leaves all three fields at their
    /// defaults.
    /// </summary>
    public SendQRCodeResultVO(string userId, int appId)
    {
        this.userId = userId;
        this.appId = appId;
    }
}
