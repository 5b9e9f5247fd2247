/*
 * Base cell for the 4D scroller. SetData(Data) keeps the row in _data, and the list overload does
 * nothing unless a subclass overrides it, as OneItem does.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using RALNOZA.Core.Manager.Resource;
namespace QFourD
{
    public class Item : EnhancedScrollerCellView
    {
        protected Data _data;

        public virtual void SetData(Data data)
        {
            _data = data;
        }
        
        public virtual void SetData(List<Data> datas)
        {

        }
    }
}
