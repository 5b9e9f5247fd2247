/// <summary>
/// 聊天条目类型
/// </summary>
public enum ChatItemType
{
    ITEM_LEFT,
    ITEM_RIGHT,
    ITEM_TIME,
    NOTHING,
}
