/*
 * A row cell for up to three records: SetData binds the i-th record of its row to the Item on the
 * i-th child, so a row must not hold more records than the cell has children.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace QFourD
{
    public class ThreeItem :Item
    {
        RawImage raw;
        string url;
        QFourData qdata;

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
