// Stand-in for the SuperScrollView plug-in's LoopListView2 (see README): a vertical list that asks
// its callback for every item (nothing culls items outside the viewport). Its item templates are
// the children of "Viewport/Content" in the prefab.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace SuperScrollView
{
    /// <summary>
    /// Items are asked for index 0, 1, ... until the count is reached or the callback returns null,
    /// and stacked top to bottom under the content. Items made from a template are reused for the
    /// same template after a refresh.
    /// </summary>
    public class LoopListView2 : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public Action mOnBeginDragAction;
        public Action mOnDragingAction;
        public Action mOnEndDragAction;

        private Func<LoopListView2, int, LoopListViewItem2> mOnGetItemByIndex;
        private int mItemTotalCount;
        private RectTransform mContent;
        private RectTransform mViewPort;
        private readonly Dictionary<string, GameObject> mTemplates = new Dictionary<string, GameObject>();
        private readonly List<LoopListViewItem2> mItemList = new List<LoopListViewItem2>();
        private readonly List<LoopListViewItem2> mPooledItems = new List<LoopListViewItem2>();

        public int ItemTotalCount
        {
            get { return mItemTotalCount; }
        }

        public int ShownItemCount
        {
            get { return mItemList.Count; }
        }

        public float ViewPortSize
        {
            get { return mViewPort == null ? 0 : mViewPort.rect.height; }
        }

        /// <summary>
        /// A negative count means the list ends where the callback first returns null.
        /// </summary>
        public void InitListView(int itemTotalCount, Func<LoopListView2, int, LoopListViewItem2> onGetItemByIndex, LoopListViewInitParam initParam = null)
        {
            FindTemplates();
            mOnGetItemByIndex = onGetItemByIndex;
            mItemTotalCount = itemTotalCount;
            Rebuild();
        }

        public void SetListItemCount(int itemCount, bool resetPos = true)
        {
            mItemTotalCount = itemCount;
            Rebuild();
            if (resetPos && mContent != null)
            {
                mContent.anchoredPosition = new Vector2(mContent.anchoredPosition.x, 0);
            }
        }

        public void RefreshAllShownItem()
        {
            Rebuild();
        }

        /// <summary>
        /// An item made from the named template: a pooled one when there is one, otherwise a new
        /// copy under the content. The item is active when returned.
        /// </summary>
        public LoopListViewItem2 NewListViewItem(string itemPrefabName)
        {
            LoopListViewItem2 item = mPooledItems.Find(i => i != null && i.ItemPrefabName == itemPrefabName);
            if (item != null)
            {
                mPooledItems.Remove(item);
            }
            else
            {
                GameObject template;
                if (!mTemplates.TryGetValue(itemPrefabName, out template))
                {
                    return null;
                }
                GameObject go = Instantiate(template, mContent);
                item = go.GetComponent<LoopListViewItem2>();
                if (item == null)
                {
                    item = go.AddComponent<LoopListViewItem2>();
                }
                item.ItemPrefabName = itemPrefabName;
                item.ParentListView = this;
            }
            item.gameObject.SetActive(true);
            return item;
        }

        public LoopListViewItem2 GetShownItemByItemIndex(int itemIndex)
        {
            return mItemList.Find(i => i.ItemIndex == itemIndex);
        }

        /// <summary>
        /// Corner of the item in the viewport's space: x from the viewport's left, y up from the
        /// viewport's top (so below the top is negative). The corner is an ItemCornerEnum value.
        /// </summary>
        public Vector3 GetItemCornerPosInViewPort(LoopListViewItem2 item, Enum corner)
        {
            RectTransform rt = item.CachedRectTransform;
            float top = (mContent == null ? 0 : mContent.anchoredPosition.y) + rt.anchoredPosition.y;
            float bottom = top - rt.rect.height;
            float right = rt.rect.width;
            switch (Convert.ToInt32(corner))
            {
                case 0: return new Vector3(0, bottom, 0);
                case 1: return new Vector3(0, top, 0);
                case 2: return new Vector3(right, top, 0);
                default: return new Vector3(right, bottom, 0);
            }
        }

        /// <summary>
        /// Lays the shown items out again after one of them changed its height.
        /// </summary>
        public void OnItemSizeChanged(int itemIndex)
        {
            Layout();
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            if (mOnBeginDragAction != null) mOnBeginDragAction();
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (mOnDragingAction != null) mOnDragingAction();
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (mOnEndDragAction != null) mOnEndDragAction();
        }

        private void FindTemplates()
        {
            if (mContent != null)
            {
                return;
            }
            mViewPort = transform.Find("Viewport") as RectTransform;
            mContent = transform.Find("Viewport/Content") as RectTransform;
            for (int i = 0; i < mContent.childCount; i++)
            {
                GameObject child = mContent.GetChild(i).gameObject;
                mTemplates[child.name] = child;
            }
            foreach (GameObject template in mTemplates.Values)
            {
                template.SetActive(false);
            }
        }

        private void Rebuild()
        {
            if (mOnGetItemByIndex == null)
            {
                return;
            }
            foreach (LoopListViewItem2 old in mItemList)
            {
                if (old == null) continue;
                old.gameObject.SetActive(false);
                mPooledItems.Add(old);
            }
            mItemList.Clear();
            for (int index = 0; mItemTotalCount < 0 || index < mItemTotalCount; index++)
            {
                LoopListViewItem2 item = mOnGetItemByIndex(this, index);
                if (item == null)
                {
                    break;
                }
                mPooledItems.Remove(item);
                item.ItemIndex = index;
                item.transform.SetAsLastSibling();
                mItemList.Add(item);
            }
            Layout();
        }

        private void Layout()
        {
            float offset = 0;
            foreach (LoopListViewItem2 item in mItemList)
            {
                RectTransform rt = item.CachedRectTransform;
                rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, -offset);
                offset += rt.rect.height;
            }
            if (mContent != null)
            {
                mContent.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, offset);
            }
        }
    }
}
