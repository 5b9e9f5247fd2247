// Stand-in for the SuperScrollView plug-in's LoopListViewItem2 (see README).
using UnityEngine;

namespace SuperScrollView
{
    /// <summary>
    /// One shown item of a LoopListView2: its index in the list and the template it was made from.
    /// </summary>
    public class LoopListViewItem2 : MonoBehaviour
    {
        public int ItemIndex { get; set; }
        public bool IsInitHandlerCalled { get; set; }
        public string ItemPrefabName { get; set; }
        public LoopListView2 ParentListView { get; set; }

        public RectTransform CachedRectTransform
        {
            get { return transform as RectTransform; }
        }
    }
}
