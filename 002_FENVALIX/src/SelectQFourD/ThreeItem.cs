/*
 * Row cell for three items, where each child holds an Item that receives one record.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SelectQFourD
{
    public class ThreeItem : Item
    {
        RawImage raw;
        string url;
        QFourData qdata;

        public ThreeItem()
        {

        }

        void Awake()
        {
            cellIdentifier = "ThreeItem";

        }

        /// <summary>
        /// Child i gets datas[i], so the row needs at least as many children as records.
        /// </summary>
        public override void SetData(List<Data> datas)
        {
            for(int i = 0; i < datas.Count; i++)
            {
                transform.GetChild(i).GetComponent<Item>().SetData(datas[i]);
            }
        }
    }
}
