/// <summary>
/// 户型收藏页的筛选弹窗：面积、居室
/// </summary>
public enum PopEnum
{
    AreaPop,
    JushiPop,
}
