/// <summary>
/// 消息页的类型标签
/// </summary>
public enum MessageTypeTab
{
    None,
    FourDTab,
    TwoDTab,
    QFamilyTab,
}
