/// <summary>
/// 我的QC4D 标签：全部、已发送、未发送
/// </summary>
public enum QFourDTab
{
    All,
    SendOut,
    UnSend,
}
