/*
 * A row cell for two records: SetData hands each record to the Item on the child at the same
 * index, so a row must not hold more records than the cell has children.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace QFourD
{
    public class TwoItem :Item
    {
      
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
