/// <summary>
/// 消息页的来源标签
/// </summary>
public enum QMessageTab
{
    None,
    QMerchantTab,
    QHomeTab,
    QFriendTab,
}
