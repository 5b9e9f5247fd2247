/// <summary>
/// 二维消息传入参数
/// </summary>
public class SendDeleteMessageVO
{
    /// <summary>
    /// Id of the message to delete.
    /// </summary>
    public string id;
}
