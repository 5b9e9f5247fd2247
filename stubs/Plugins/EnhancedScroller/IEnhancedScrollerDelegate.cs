// Stand-in for the EnhancedScroller plug-in's IEnhancedScrollerDelegate (see README).
namespace EnhancedUI.EnhancedScroller
{
    /// <summary>
    /// What a page tells its scroller: how many rows, each row's size and the view of each row.
    /// </summary>
    public interface IEnhancedScrollerDelegate
    {
        int GetNumberOfCells(EnhancedScroller scroller);
        float GetCellViewSize(EnhancedScroller scroller, int dataIndex);
        EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
    }
}
