// Stand-in for the EnhancedScroller plug-in's EnhancedScrollerCellView (see README).
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
    /// <summary>
    /// Base of every row view. The scroller sets the indexes and the active flag when it places
    /// the row.
    /// </summary>
    public class EnhancedScrollerCellView : MonoBehaviour
    {
        public string cellIdentifier;
        [HideInInspector]
        public int cellIndex;
        [HideInInspector]
        public int dataIndex;
        [HideInInspector]
        public bool active;
    }
}
