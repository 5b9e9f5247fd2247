/// <summary>
/// 列表上拉加载提示的状态
/// </summary>
public enum ELoadingTipStatus
{
    None,
    WaitLoad,
    WaitRelease,
}
