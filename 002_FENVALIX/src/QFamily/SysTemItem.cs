/*
 * Shows one system message row: the content text, a short time taken from the creation time, and
 * the sender avatar. When no avatar is given, it falls back to the prefab's own sprite.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using QFamily;
using RALNOZA.Core.Manager;
using EnhancedUI.EnhancedScroller;
using RALNOZA.Core.Manager.Resource;

namespace QFamily
{
    public class SysTemItem : Item
    {
        private Image Avatar_Image;
        private Sprite sprite;
        private Text Details;
        private Text Time;

        private SysTemMessageData data;

        private void Awake()
        {
            Avatar_Image = transform.Find("Avatar").GetComponent<Image>();
            // The prefab's sprite is kept so a recycled cell that showed an avatar can go back to
            // it.
            sprite = Avatar_Image.sprite;
            Details = transform.Find("Details").GetComponent<Text>();
            Time = transform.Find("Time").GetComponent<Text>();
            cellIdentifier = "SysTemItem";
        }

        /// <summary>
        /// Expects a SysTemMessageData; the as cast yields null for any other Data.
        /// </summary>
        public override void SetData(Data _data)
        {
            data = _data as SysTemMessageData;
            DebugConsole.Log(data.content);
            DebugConsole.Log(data.creatTime);
            DebugConsole.Log(data.avatar);
            Details.text = data.content;
            Time.text = HandleTime(data.creatTime);
            if(!string.IsNullOrEmpty(data.avatar))
            TMonoSingleton<QCResourceManager>.Instance.SetSprite(data.avatar,Avatar_Image);
            else
            Avatar_Image.sprite = sprite;
        }

        /// <summary>
        /// Takes the five characters after the first '-', so "YYYY-MM-DD hh:mm" gives "MM-DD".
        /// Without a '-', IndexOf returns -1 and the first five characters are used.
        /// </summary>
        private string HandleTime(string creattime)
        {
            int index = creattime.IndexOf('-');
            return creattime.Substring(index + 1,5);
        }
    }
}
