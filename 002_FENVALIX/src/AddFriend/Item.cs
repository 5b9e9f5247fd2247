/*
 * Base cell for the add-friend list: it stores the record it is given, and subclasses override
 * SetData to fill their UI from the record the scroller hands them.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;
namespace AddFriend {
    public class Item : EnhancedScrollerCellView {
        protected Data _data;
        public Item () { }

        public virtual void SetData (Data data) {
            _data = data;
        }
    }
}
