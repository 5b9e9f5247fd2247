/*
 * Row cell marked "ThreeItem". SetData gives record i to the Item on child i, so three records
 * fill children 0, 1 and 2.
 */
using System.Collections.Generic;

namespace MainMessage
{
    public class ThreeItem : Item
    {
        public ThreeItem()
        {
        }

        private void Awake()
        {
            cellIdentifier = "ThreeItem";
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
