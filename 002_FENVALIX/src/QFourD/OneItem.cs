/*
 * Row cell that spreads a list of entries over its children: child i receives datas[i]. The row
 * therefore needs at least as many children as entries given, each with an Item component.
 */
using System.Collections.Generic;
using UnityEngine;
using EnhancedUI.EnhancedScroller;

namespace QFourD
{
    public class OneItem : Item
    {
        private void Awake()
        {
            cellIdentifier = "OneItem";
        }

        public override void SetData(List<Data> datas)
        {
            for (var i = 0; i < datas.Count; i++)
            {
                transform.GetChild(i).GetComponent<Item>().SetData(datas[i]);
            }
        }
    }
}
