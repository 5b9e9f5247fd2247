/*
 * Base cell for the address list; stores the row data, which subclasses display by overriding
 * SetData.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;

/// <summary>
/// 类名：villageItemBase.cs
/// 描述：提供一个滚动条子项逻辑基类 所有 模板继承此类
/// </summary>
namespace village
{
    public class villageItem : EnhancedScrollerCellView
    {
        protected villageData _data;

        public virtual void SetData(villageData data)
        {
            _data = data;
        }
    }
}
