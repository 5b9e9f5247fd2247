/*
 * Base cell view for the message list. SetData(Data) keeps a single record, while
 * SetData(List<Data>) does nothing here and is overridden by the row cells.
 */
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;

namespace MainMessage
{
    public class Item : EnhancedScrollerCellView
    {
        protected Data _data;

        public Item()
        {
        }

        public virtual void SetData(Data data)
        {
            _data = data;
        }

        public virtual void SetData(List<Data> datas)
        {
        }
    }
}
