// Stand-in for the EnhancedScroller plug-in's EnhancedScroller (see README): a vertical list that
// asks its delegate for the rows and builds every row (nothing culls rows outside the viewport).
using System.Collections.Generic;
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
    /// <summary>
    /// Reload asks the delegate for the number of rows, each row's size and each row's view, and
    /// stacks the views top to bottom under a child "Container". Views handed back to the scroller
    /// are kept inactive and reused by GetCellView for the same prefab.
    /// </summary>
    public class EnhancedScroller : MonoBehaviour
    {
        /// <summary>
        /// The rows' source. A newly set delegate's rows are shown on the next Update, so rows given
        /// before the delegate was set (pages set it in Start) appear too.
        /// </summary>
        public IEnhancedScrollerDelegate Delegate
        {
            get { return _delegate; }
            set { _delegate = value; _reloadPending = true; }
        }

        private IEnhancedScrollerDelegate _delegate;
        private bool _reloadPending;

        private RectTransform _container;
        private readonly List<EnhancedScrollerCellView> _activeCellViews = new List<EnhancedScrollerCellView>();
        private readonly List<EnhancedScrollerCellView> _recycledCellViews = new List<EnhancedScrollerCellView>();
        private readonly Dictionary<EnhancedScrollerCellView, EnhancedScrollerCellView> _prefabOf = new Dictionary<EnhancedScrollerCellView, EnhancedScrollerCellView>();
        private readonly List<float> _cellViewOffsets = new List<float>();
        private float _scrollPosition;
        private float _contentSize;

        private RectTransform Container
        {
            get
            {
                if (_container == null)
                {
                    GameObject go = new GameObject("Container", typeof(RectTransform));
                    go.transform.SetParent(transform, false);
                    _container = go.GetComponent<RectTransform>();
                }
                return _container;
            }
        }

        /// <summary>
        /// Offset of the viewport's top from the first row's top, kept between 0 and the
        /// scrollable size.
        /// </summary>
        public float ScrollPosition
        {
            get { return _scrollPosition; }
            set
            {
                _scrollPosition = Mathf.Clamp(value, 0, ScrollSize);
                Container.anchoredPosition = new Vector2(0, _scrollPosition);
            }
        }

        private float ScrollSize
        {
            get
            {
                RectTransform rt = transform as RectTransform;
                float viewport = rt == null ? 0 : rt.rect.height;
                return Mathf.Max(0, _contentSize - viewport);
            }
        }

        /// <summary>
        /// Rebuilds every row. scrollPositionFactor places the view (0 top, 1 bottom). The flag is a
        /// local addition whose meaning no caller shows; every reload rebuilds all rows anyway.
        /// </summary>
        public void ReloadData(float scrollPositionFactor = 0, bool refresh = false)
        {
            if (DeferWhileHidden()) return;
            Rebuild();
            ScrollPosition = scrollPositionFactor * ScrollSize;
        }

        /// <summary>
        /// Rebuilds every row and keeps the given scroll position.
        /// </summary>
        public void ReloadDataInPosition(float scrollPosition, bool refresh = false)
        {
            if (DeferWhileHidden()) return;
            Rebuild();
            ScrollPosition = scrollPosition;
        }

        /// <summary>
        /// Scrolls so that the row's top sits scrollerOffset (0..1 of the viewport) down from the
        /// viewport's top, shifted by cellOffset (0..1 of the row's size).
        /// </summary>
        public void JumpToDataIndex(int dataIndex, float scrollerOffset = 0, float cellOffset = 0, bool useSpacing = true)
        {
            if (dataIndex < 0 || dataIndex >= _cellViewOffsets.Count - 1)
            {
                return;
            }
            RectTransform rt = transform as RectTransform;
            float viewport = rt == null ? 0 : rt.rect.height;
            float cellSize = _cellViewOffsets[dataIndex + 1] - _cellViewOffsets[dataIndex];
            ScrollPosition = _cellViewOffsets[dataIndex] - scrollerOffset * viewport + cellOffset * cellSize;
        }

        /// <summary>
        /// Hands out a view made from cellPrefab: a recycled one from the same prefab when there is
        /// one, otherwise a new copy under the container. The view is active when returned.
        /// </summary>
        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            EnhancedScrollerCellView cellView = null;
            for (int i = 0; i < _recycledCellViews.Count; i++)
            {
                EnhancedScrollerCellView prefab;
                if (_recycledCellViews[i] != null && _prefabOf.TryGetValue(_recycledCellViews[i], out prefab) && prefab == cellPrefab)
                {
                    cellView = _recycledCellViews[i];
                    _recycledCellViews.RemoveAt(i);
                    break;
                }
            }
            if (cellView == null)
            {
                GameObject go = Instantiate(cellPrefab.gameObject, Container);
                cellView = go.GetComponent<EnhancedScrollerCellView>();
                _prefabOf[cellView] = cellPrefab;
            }
            cellView.transform.SetParent(Container, false);
            cellView.gameObject.SetActive(true);
            return cellView;
        }

        /// <summary>
        /// A list that is not shown builds no rows (its rows' Awake would not run); it reloads on
        /// its first Update once shown.
        /// </summary>
        private bool DeferWhileHidden()
        {
            if (gameObject.activeInHierarchy) return false;
            _reloadPending = true;
            return true;
        }

        private void Update()
        {
            if (_reloadPending)
            {
                ReloadData();
            }
        }

        private void Rebuild()
        {
            _reloadPending = false;
            for (int i = 0; i < _activeCellViews.Count; i++)
            {
                EnhancedScrollerCellView old = _activeCellViews[i];
                if (old == null) continue;
                old.active = false;
                old.gameObject.SetActive(false);
                _recycledCellViews.Add(old);
            }
            _activeCellViews.Clear();
            _cellViewOffsets.Clear();
            _contentSize = 0;
            _cellViewOffsets.Add(0);
            if (Delegate == null)
            {
                return;
            }

            int count = Delegate.GetNumberOfCells(this);
            for (int dataIndex = 0; dataIndex < count; dataIndex++)
            {
                _contentSize += Delegate.GetCellViewSize(this, dataIndex);
                _cellViewOffsets.Add(_contentSize);
            }
            Container.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _contentSize);

            for (int dataIndex = 0; dataIndex < count; dataIndex++)
            {
                EnhancedScrollerCellView cellView = Delegate.GetCellView(this, dataIndex, dataIndex);
                if (cellView == null) continue;
                _recycledCellViews.Remove(cellView);
                cellView.dataIndex = dataIndex;
                cellView.cellIndex = dataIndex;
                cellView.active = true;
                cellView.transform.SetAsLastSibling();
                RectTransform rt = cellView.transform as RectTransform;
                if (rt != null)
                {
                    rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, -_cellViewOffsets[dataIndex]);
                    rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _cellViewOffsets[dataIndex + 1] - _cellViewOffsets[dataIndex]);
                }
                _activeCellViews.Add(cellView);
            }
        }
    }
}
