/*
 * Row cell marked "TwoItem" that binds each record to the Item on the child with the same index.
 * An empty list binds nothing.
 */
using System.Collections.Generic;

namespace MainMessage
{
    public class TwoItem : Item
    {
        public TwoItem()
        {
        }

        private void Awake()
        {
            cellIdentifier = "TwoItem";
        }

        public override void SetData(List<Data> datas)
        {
            for (int i = 0; i < datas.Count; i++)
            {
                transform.GetChild(i).GetComponent<Item>().SetData(datas[i]);
            }
        }
    }
}
