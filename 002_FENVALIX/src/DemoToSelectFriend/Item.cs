using EnhancedUI.EnhancedScroller;
using UnityEngine;
namespace DemoToSelectFriend
{
    /// <summary>
    /// 所有的item 基类
    /// </summary>
    public class Item : EnhancedScrollerCellView
    {
        protected Data _data;

        /// <summary>
        /// 设置数据 (这个是指 设置item 实际持有数据 和动态加载)
        /// </summary>
        /// <param name="data">Data.</param>
        public virtual void SetData(Data data)
        {
            // The base class only stores the data; subclasses cast it to their own type.
            _data = data;
        }


    }

}
