/*
 * Row models for the select-friend list. A shared Data base has one subclass for each kind of row:
 * letter headers (WordData), friend entries (QiFriendData) and blank rows (FloorData). The
 * matching Item cells cast to these types when they are bound.
 */
using System;
using UnityEngine;

namespace DemoToSelectFriend
{
    /// <summary>
    /// 抽象Data 整个大类
    /// </summary>
    public class Data
    {
     
    }

    /// <summary>
    /// 字母数据
    /// </summary>
    public class WordData : Data
    {
        public string Initials;

        public WordData(string _initials)
        {
            Initials = _initials;
        }
    }

    /// <summary>
    /// 好友数据
    /// </summary>
    public class QiFriendData : Data
    {
        public string UserName;
        public string ID;
        public string UserAvatarSpritePath;

        /// <summary>
        /// The friend cell compares this with two fixed labels to pick its badge; any other value
        /// gets the third style.
        /// </summary>
        public string BeLongApp;

        /// <summary>
        /// The friend cell's button invokes this with the row's ID.
        /// </summary>
        public Action<string> AddFriend_Event;


        /// <summary>
        /// 好友数据
        /// </summary>
        /// <param name="_name">昵称</param>
        /// <param name="_id">ID</param>
        /// <param name="_useravatarspritepath">头像路径</param>
        /// <param name="_belongapp">所属应用</param>
        public QiFriendData(string _name, string _id, string _useravatarspritepath,string _belongapp,Action<string>_addclick)
        {
            UserName = _name;
            ID = _id;
            UserAvatarSpritePath = _useravatarspritepath;
            BeLongApp = _belongapp;
            AddFriend_Event = _addclick;
        }

      
    }

    /// <summary>
    /// 空白数据
    /// </summary>
    public class FloorData : Data
    { 
     
    }



}
