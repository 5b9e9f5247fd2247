/*
 * Data and cell-view types for the manus list. QFourData holds one record and the callback to run
 * when it is selected. Item keeps a bound Data. The One, Two and Three items hand a list of
 * records to their children by position. QCItem shows one record and downloads its cover image.
 */
using RALNOZA.Core.Manager.Resource;
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;
using System;
using System.Collections;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;

namespace SelectManus
{
    /// <summary>
    /// Empty base so that cells can take any record type through one parameter.
    /// </summary>
    public class Data
    {
    }

    public class QFourData:Data
    {
        public string id;
        public string coverUrl;
        public string title;
        public int isShared;
        public int roomType;
        public string createTime;
        /// <summary>
        /// Copied into the cell on binding, so the cell knows what to call when this record is
        /// picked.
        /// </summary>
        public Action<QFourData> SelectEvent;

        public QFourData(string _id,string _converUrl,string _title,int _isShared,int _roomType,string _creatTime,Action<QFourData> _selectevent)
        {
            this.id = _id;
            this.coverUrl = _converUrl;
            this.title = _title;
            this.isShared = _isShared;
            this.roomType = _roomType;
            this.createTime = _creatTime;
            this.SelectEvent = _selectevent;
        }
    }

    /// <summary>
    /// Has two SetData overloads. The single-record one stores the record, and the list one does
    /// nothing unless a subclass overrides it.
    /// </summary>
    public class Item:EnhancedScrollerCellView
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

    public class OneItem:Item
    {
        


       /// <summary>
       /// The scroller pools recycled views by cellIdentifier, so each cell type sets its own.
       /// </summary>
       private void Awake()
        {
            this.cellIdentifier = "OneItem";
        }

        public override void SetData(List<Data> datas)
        {
            // Record i goes to child i, so the cell needs at least as many children as records,
            // each carrying an Item component.
            for (int i = 0; i < datas.Count; i++)
            {
                this.transform.GetChild(i).GetComponent<Item>().SetData(datas[i]);
            }
        }
    }

    public class ThreeItem:Item
    {

        private void Awake()
        {
            this.cellIdentifier = "ThreeItem";
        }

        public override void SetData(List<Data> datas)
        {
            for (int i = 0; i < datas.Count; i++)
            {
                this.transform.GetChild(i).GetComponent<Item>().SetData(datas[i]);
            }
        }
    }

    public class TwoItem:Item
    {


        private void Awake()
        {
            this.cellIdentifier = "TwoItem";
        }

        public override void SetData(List<Data> datas)
        {
            for (int i = 0; i < datas.Count; i++)
            {
                this.transform.GetChild(i).GetComponent<Item>().SetData(datas[i]);
            }
        }
    }

    public class QCItem:Item
    {
        private Image Avatar;                                   //QC图片
        private Text Title;                                     //标题
        private Text Time;                                      //时间
        private Button Collect_Btn;                                 //是不是收藏
        private Action<QFourData> CollectEvent;
        private Action<QFourData> SelectEvent;
        private Action<QFourData> DeleteEvent;

        private QFourData data;

        private Sprite sprite;

        private void Awake()
        {
            Avatar = transform.Find("Avatar").GetComponent<Image>();
            Title = transform.Find("Title").GetComponent<Text>();
            Time = transform.Find("Time").GetComponent<Text>();
            Collect_Btn = transform.Find("Collect").GetComponent<Button>();

            this.cellIdentifier = "QCItem";
        }

        public override void SetData(Data _data)
        {
            this.data = _data as QFourData;
            // The title shows the fixed text with the roomType number after it.
            Title.text = string.Format("我家|{0}",this.data.roomType);
            Time.text = this.data.createTime;
            // The image is fetched only when there is a cover URL.
            if (!string.IsNullOrEmpty(this.data.coverUrl))
            {
               StartCoroutine(GetAvatarIcon());
            }
            // A null callback leaves the earlier one in place.
            if(this.data.SelectEvent != null)
            {
                this.SelectEvent = data.SelectEvent;
            }
        }

        /// <summary>
        /// 获取网络图片
        /// </summary>
        /// <returns></returns>
        IEnumerator GetAvatarIcon()
        {
            // Stores the URL requested so the result can be checked against the cell's data once
            // the download finishes.
            string url = data.coverUrl;
            WWW www = new WWW(url);
            yield return www;
            // A recycled cell may have been rebound while waiting, so a download for a URL the
            // cell no longer shows is thrown away.
            if (data == null || data.coverUrl != url)
            {
                www.Dispose();
                yield break;
            }
            // The error is only logged; the code goes on to build a sprite from whatever texture
            // came back.
            if (www.error != null)
            {
                DebugConsole.LogError(www.error);
            }
            Texture2D textrue = www.texture;
            // Destroys the previous sprite and its texture before replacing them, so rebinding a
            // cell does not keep old images in memory.
            if (sprite != null)
            {
                Destroy(sprite.texture);
                Destroy(sprite);
            }
            // The sprite covers the whole texture, with its pivot at the bottom-left corner.
            sprite = Sprite.Create(textrue, new Rect(Vector2.zero, new Vector2(textrue.width, textrue.height)), Vector2.zero);
            this.Avatar.sprite = sprite;
            www.Dispose();
        }


        #region ui事件
        private void ReshCollectUI()
        {

        }

        private void SelectClick()
        {
            SelectEvent.Invoke(data);
        }
        #endregion
    }
}
