/*
 * Base scroller cell that keeps the row model it was last bound to.
 */
using EnhancedUI.EnhancedScroller;
namespace AddressBookFriend {
    public class Item : EnhancedScrollerCellView {
        protected Data _data;

        public virtual void SetData(Data data) {
            _data = data;
        }
    }
}
