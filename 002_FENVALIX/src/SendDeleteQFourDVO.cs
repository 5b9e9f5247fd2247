/// <summary>
/// 删除组队参数
/// </summary>
public class SendDeleteQFourDVO
{
    /// <summary>
    /// Id of the team record to delete.
    /// </summary>
    public string id;
}
