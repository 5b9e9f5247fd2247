/*
 * Defines the record and cell types for message lists shown in an EnhancedScroller.
 * SysTemMessageData copies a Family message field by field into a plain Data record. Item is the
 * base cell view, which takes either one Data or a row of them. SysTemItem fills its avatar, text
 * and time from a SysTemMessageData, using children it finds in Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using SelectQFourD;
using TMPro;
using UnityEngine.UI;
using RALNOZA.Core.Manager.Resource;

namespace SeleQFamily
{
    public class Data
    {
        public Data()
        {

        }
    }

    /// <summary>
    /// 推荐数据
    /// </summary>
    public class RecommendData : Data
    {
        public RecommendData()
        {

        }
    }

    public class SysTemMessageData : Data
    {
        /// <summary>
        /// 发送者Id
        /// </summary>
        public string senderId;
        /// <summary>
        /// 标题
        /// </summary>
        public string title;
        /// <summary>
        /// 内容
        /// </summary>
        public string content;
        /// <summary>
        /// 类型
        /// </summary>
        public string code;
        /// <summary>
        /// 是否已读
        /// </summary>
        public int isRead;
        /// <summary>
        /// 昵称
        /// </summary>
        public string nickName;
        /// <summary>
        /// 头像
        /// </summary>
        public string avatar;
        /// <summary>
        /// 创建时间
        /// </summary>
        public string creatTime;
        /// <summary>
        /// 数据
        /// </summary>
        public string sysMsgData;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="message"></param>
        public SysTemMessageData(Family message)
        {
            // A straight field copy; Family's createTime lands in creatTime.
            senderId = message.senderId;
            title = message.title;
            content = message.content;
            code = message.code;
            isRead = message.isRead;
            nickName = message.nickName;
            avatar = message.avatar;
            creatTime = message.createTime;
            sysMsgData = message.sysMsgData;
        }
    }

    public class Item : EnhancedUI.EnhancedScroller.EnhancedScrollerCellView
    {
        protected Data _data;

        public Item()
        {

        }

        /// <summary>
        /// Single-record overload: it only stores the record, and subclasses override it to draw
        /// the cell.
        /// </summary>
        public virtual void SetData(Data data)
        {
            _data = data;
        }

        public virtual void SetData(List<Data> datas)
        {

        }
    }

    public class SysTemItem : Item
    {
        private Image Avatar_Image;
        private Sprite sprite;
        private Text Details;
        private Text Time;
        private SysTemMessageData data;
        public SysTemItem()
        {

        }

        /// <summary>
        /// The prefab's own avatar sprite is kept so SetData can put it back when a message has no
        /// avatar, instead of a reused cell showing the last one loaded. cellIdentifier lets the
        /// scroller match reused views to this prefab.
        /// </summary>
        void Awake()
        {
            Avatar_Image = transform.Find("Avatar").GetComponent<Image>();
            sprite = Avatar_Image.sprite;
            Details = transform.Find("Details").GetComponent<Text>();
            Time = transform.Find("Time").GetComponent<Text>();
            cellIdentifier = "SysTemItem";
        }

        public override void SetData(Data _data)
        {
            // Expects a SysTemMessageData: any other Data makes the cast yield null and the next
            // line throw. The base _data field is not set here.
            data = _data as SysTemMessageData;
            Details.text = data.content;
            Time.text = HandleTime(data.creatTime);
            if (!string.IsNullOrEmpty(data.avatar))
            {
                TMonoSingleton<QCResourceManager>.Instance.SetSprite(data.avatar, Avatar_Image, false);
            }
            else
            {
                Avatar_Image.sprite = sprite;
            }

        }

        /// <summary>
        /// Takes the five characters after the first '-': with '-' at index 4, that is characters 5
        /// to 9. With no '-', IndexOf gives -1 and the first five characters come back. Fewer than
        /// five characters after the dash makes Substring throw.
        /// </summary>
        private string HandleTime(string creattime)
        {
            int index = creattime.IndexOf('-');
            return creattime.Substring(index + 1, 5);
        }

    }
}
