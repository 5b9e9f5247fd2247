/*
 * Defines the data and cell views for the four-D selection list. QFourData copies one FourDMessage
 * and carries a selection callback, and FloorData marks a row that is not a record. Item is the
 * scroller cell base: OneItem passes each record of a row to the matching child, and QCItem shows
 * one record and toggles its selection. QCItem allows at most five selections, read from
 * SelectQFourDPage.IdCount, and reports each toggle through the record's SelectEvent.
 */
using UnityEngine;
using PureMVC.Patterns;
using UnityEngine.UI;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using EnhancedUI;
using System;

namespace SelectQFourD
{
    /// <summary>
    /// Empty base type so that one row list can hold either records or a floor marker.
    /// </summary>
    public class Data
    {

    }
    public class QFourData :Data
    {
        public string id;
        public string coverUrl;
        public string title;
        public int isShared;
        public int roomType;
        public string createTime;
        /// <summary>
        /// Selection counter read by parity: odd means selected.
        /// </summary>
        public int selectcount=0;
        public Action<QFourData> SelectEvent;

        public QFourData(FourDMessage data,Action<QFourData> _selectevent)
        {
            id = data.id;
            coverUrl = data.coverUrl;
            title = data.title;
            isShared = data.isShared;
            roomType = data.roomtype;
            createTime = data.createTime;
            SelectEvent = _selectevent;
        }

        /// <summary>
        /// Sets only id and cover; SelectEvent stays null, so QCItem keeps whatever callback it had
        /// from an earlier record.
        /// </summary>
        public QFourData(string _id,string _coverurl)
        {
            id = _id;
            coverUrl =_coverurl;
        }
    }
    public class FloorData : Data
    {

    }
    public class Item : EnhancedScrollerCellView
    {
        protected Data _data;

        public virtual void SetData(Data data)
        {
            _data = data;
        }

        /// <summary>
        /// The base row binding does nothing; rows that hold several records override it.
        /// </summary>
        public virtual void SetData(List<Data> datas)
        { 
            
        }
    }

    public class OneItem : Item
    {
        void Awake()
        {
            cellIdentifier = "OneItem";
        }

        /// <summary>
        /// Child i gets datas[i], so the row prefab needs at least as many children as records,
        /// each carrying an Item component.
        /// </summary>
        public override void SetData(List<Data> datas)
        {
            for(int i=0;i<datas.Count;i++)
            {
                transform.GetChild(i).GetComponent<Item>().SetData(datas[i]);
            }
        }
    }

    public class FloorItem : Item
    {
        void Awake()
        {
            cellIdentifier = "Floor";
        }
    }
    public class QCItem : Item
    {
        private Button Avatar_Btn;
        private Text Title;
        private Text Time;
        private Image Select_Image;

        private Action<QFourData> SelectEvent;
        QFourData data;

        int Count = 0;
        void Awake()
        {
            Avatar_Btn = transform.Find("Avatar").GetComponent<Button>();
            Select_Image = transform.Find("Select").GetComponent<Image>();
            Title= transform.Find("Title").GetComponent<Text>();
            Time = transform.Find("Time").GetComponent<Text>();
            cellIdentifier = "QCItem";
        }

        /// <summary>
        /// _data must be a QFourData; the title combines a fixed prefix with the room name from
        /// ConverRoom.
        /// </summary>
        public override void SetData(Data _data)
        {
            data = _data as QFourData;
            Time.text = data.createTime;
            string str = ConverRoom(data.roomType);
            Title.text = string.Format("我家|{0}", str);
            TMonoSingleton<QCResourceManager>.Instance.SetSprite(data.coverUrl, Avatar_Btn.image, false);
            ReshState(data.selectcount);
            if (data.SelectEvent != null)
            {
                this.SelectEvent = data.SelectEvent;
            }
            if (Avatar_Btn != null)
            {
                // Cells are recycled and rebound, so old listeners are removed first; otherwise
                // one click would run once for every earlier binding.
                Avatar_Btn.onClick.RemoveAllListeners();
                Avatar_Btn.onClick.AddListener(() => { SelectClick(); });
            }
        }

        /// <summary>
        /// Blocks only new selections at the cap. With IdCount 5 and selectcount 0 the prompt is
        /// shown, but a selected record (selectcount 1) can always be deselected. The count changes
        /// before SelectEvent runs, so the handler sees the new parity.
        /// </summary>
        void SelectClick()
        {
            if (SelectQFourDPage.IdCount > 4 && data.selectcount % 2 == 0)
            {
                QCMessageManager.instance.Dispatch("GlobalPromptMediator", "所选稿件不能超过5个", string.Empty);
            }
            else
            {
                data.selectcount++;
                ReshState(data.selectcount);
                SelectEvent(data);
            }
        }


        /// <summary>
        /// Odd counts show the selected sprite and even counts the normal one, loaded from
        /// Resources by path.
        /// </summary>
        void ReshState(int counts)
        {
            if (counts % 2 == 1)
            {
                
                Select_Image.sprite = Resources.Load<Sprite>(
"Textrue/xiaoxi_select@2x")
;
            }
            else
            {
                Select_Image.sprite = Resources.Load<Sprite>(
"Textrue/xiaoxi_select normal@2x");
            }
        }

        /// <summary>
        /// Code 99 and any unlisted code give an empty string, so the title ends at the separator.
        /// </summary>
        string ConverRoom(int type)
        {
            string str = string.Empty;
            //1. 卧室　2．洗手间　３．客厅　４．阳台　５．厨房 99.其它
            switch (type)
            {
                case 1:
                    str = "卧室";
                    break;
                case 2:
                    str = "洗手间";
                    break;
                case 3:
                    str = "客厅";
                    break;
                case 4:
                    str = "阳台";
                    break;
                case 5:
                    str = "厨房";
                    break;
                case 99:
                    str = string.Empty;
                    break;
                default:
                    break;
            }
            return str;
        }
    }
}
