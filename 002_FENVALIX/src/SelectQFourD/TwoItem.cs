/*
 * Row cell for two items, filled the same way as ThreeItem.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SelectQFourD
{
    public class TwoItem : Item
    {

        public TwoItem()
        {

        }

        void Awake()
        {
            cellIdentifier = "TwoItem";

        }

        public override void SetData(List<Data> datas)
        {
            // datas[i] goes to child i, so the list must not be longer than the child count.
            for (int i = 0; i < datas.Count; i++)
            {
                transform.GetChild(i).GetComponent<Item>().SetData(datas[i]);
            }
        }
    }
}
