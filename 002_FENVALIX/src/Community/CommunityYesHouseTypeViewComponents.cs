/*
 * Supplies the cell views and row data for an EnhancedScroller list of house-type pictures. The
 * row cells (OneItem to FourItem) hand each entry of a row's data list to the matching child cell.
 * QCItem, the single-picture cell, loads the picture from the entry's URL and wires its button to
 * the entry's select callback. YesHouseTypeData carries the id, picture URL and callback, taken
 * from a CommunityYesHouseType record.
 */
using System.Collections.Generic;
using System;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using RALNOZA;
using RALNOZA.Core.Manager;
using EnhancedUI.EnhancedScroller;
using EnhancedUI;
using RALNOZA.Core.Manager.Resource;

namespace Community
{
    public class Data
    {

    }

    public class OneItem : Item
    {
        /// <summary>
        /// The scroller recycles cells by this identifier, so each row type keeps its own string.
        /// </summary>
        private void Awake()
        {
            cellIdentifier = "OneItem";
        }
        /// <summary>
        /// Entry i goes to child i, so the row needs at least datas.Count children in display
        /// order, each with an Item component; children past the list keep their old data. For
        /// example, a two-entry list fills children 0 and 1 only.
        /// </summary>
        public override void SetData(List<Data> datas)
        {
            for (int i = 0; i < datas.Count; i++)
            {
                this.transform.GetChild(i).GetComponent<Item>().SetData(datas[i]);
            }
        }
    }

    public class TwoItem : Item
    {
        private void Awake()
        {
            cellIdentifier = "TwoItem";
        }
        /// <summary>
        /// Same child-by-index mapping as OneItem.
        /// </summary>
        public override void SetData(List<Data> datas)
        {
            for (int i = 0; i < datas.Count; i++)
            {
                this.transform.GetChild(i).GetComponent<Item>().SetData(datas[i]);
            }
        }
    }

    public class ThreeItem : Item
    {
        private void Awake()
        {
            cellIdentifier = "ThreeItem";
        }
        public override void SetData(List<Data> datas)
        {
            for (int i = 0; i < datas.Count; i++)
            {
                this.transform.GetChild(i).GetComponent<Item>().SetData(datas[i]);
            }
        }
    }

    public class FourItem : Item
    {
        private void Awake()
        {
            cellIdentifier = "FourItem";
        }
        public override void SetData(List<Data> datas)
        {
            for (int i = 0; i < datas.Count; i++)
            {
                this.transform.GetChild(i).GetComponent<Item>().SetData(datas[i]);
            }
        }
    }

    public class QCItem : Item
    {
        private YesHouseTypeData data;
        UnityEngine.UI.Button houseBtn;
        UnityEngine.UI.Image Avatar_Image;

        /// <summary>
        /// Kept across recycles: it is replaced only when a new entry brings a non-null callback.
        /// </summary>
        private Action<YesHouseTypeData> SelectEvent;
        void Awake()
        {

            // The image and the button are both looked up on the same Avatar child.
            Avatar_Image = this.transform.Find("Avatar").GetComponent<UnityEngine.UI.Image>();
            houseBtn = this.transform.Find("Avatar").GetComponent<UnityEngine.UI.Button>();
        }
        /// <summary>
        /// Recycled cells call this once for every data item they show, so earlier listeners are
        /// removed before the new one is added.
        /// </summary>
        public override void SetData(Data _data)
        {
            data = _data as YesHouseTypeData;
            // Requires the entry to be a YesHouseTypeData; the picture is loaded by URL into the
            // avatar image.
            TMonoSingleton<QCResourceManager>.Instance.SetSprite(data.housePicUrl, Avatar_Image);
            if (data.SelectEvent != null)
            {
                SelectEvent = data.SelectEvent;
            }
            if (houseBtn != null)
            {
                houseBtn.onClick.RemoveAllListeners();
                houseBtn.onClick.AddListener(SelectClick);
            }
        }
        /// <summary>
        /// Passes the entry this cell received last, so a recycled cell reports the entry it now
        /// shows, not the first one it showed.
        /// </summary>
        void SelectClick()
        {

            SelectEvent(data);
        }

    }

    /// <summary>
    /// Single-picture cells override SetData(Data) and row cells override
    /// SetData(List&lt;Data&gt;); the list overload does nothing by default.
    /// </summary>
    public class Item : EnhancedScrollerCellView
    {
        protected Data _data;
        public virtual void SetData(Data data)
        {
            _data = data;
        }

        public virtual void SetData(List<Data> datas)
        {

        }
    }
    public class YesHouseTypeData : Data
    {
        public string houseId;
        public string housePicUrl;
        public Action<YesHouseTypeData> SelectEvent;

        /// <summary>
        /// Takes the id and picture URL from the record and keeps the callback that QCItem invokes
        /// on click.
        /// </summary>
        public YesHouseTypeData(CommunityYesHouseType data, Action<YesHouseTypeData> _SelectEvent)
        {
            housePicUrl = data.housePicUrl;
            SelectEvent = _SelectEvent;
            houseId = data.houseId;
        }

    }

}
