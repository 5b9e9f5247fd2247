/// <summary>
/// 底部导航栏的标签
/// </summary>
public enum NagationTab
{
    MessageTab,
    FriendTab,
    MyHomeTab,
    FindTab,
    MyTab,
}
