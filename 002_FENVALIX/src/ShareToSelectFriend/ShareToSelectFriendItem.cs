/*
 * Defines the cells and data records for an EnhancedScroller friend list. Data subclasses carry
 * what a row shows, and each Item subclass sets its cellIdentifier in Awake and fills its widgets
 * in SetData. Floor cells carry nothing and word cells show an initials heading.
 * ShareToSelectFriendItem shows one friend with avatar, name, ID and app tag, and reports the
 * friend's ID through the callback in its QiFriendData when the row is clicked.
 */
using System;
using DG.Tweening;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using RALNOZA;
using RALNOZA.Core.Manager.Resource;
//可重用单元格
namespace ShareToSelectFriend
{
    public class Data
    {
        public Data()
        {

        }
    }

    public class Item : EnhancedScrollerCellView
    {
        /// <summary>
        /// Holds the record that the base SetData last received.
        /// </summary>
        protected Data _data;

        public virtual void SetData(Data data)
        {
            _data = data;
        }
    }

    public class FloorItem : Item
    {

        public FloorItem()
        {
        }

        void Awake()
        {
            // The scroller uses cellIdentifier to match recycled cells to their type; each cell
            // class sets its own.
            cellIdentifier = "Floor";
        }
    }
    //楼层数据
    public class FloorData : Data
    {
        public FloorData()
        {
        }
    }

    public class WordData : Data
    {
        public string Initials;
        public WordData(string _initials)
        {
            Initials=_initials;
        }
    }

    public class QiFriendData : Data
    {

        public string UserName;
        public string ID;
        public string UserAvatarSpritePath;
        public string BeLongApp;
        /// <summary>
        /// Called with the friend's ID when the row is clicked.
        /// </summary>
        public Action<string> AddFriend_Event;

        public QiFriendData(string _name, string _id, string _useravatarspritepath,string _belongapp, Action<string> _addclick)
        {
            UserName = _name;
            ID = _id;
            UserAvatarSpritePath = _useravatarspritepath;
            BeLongApp=_belongapp;
            AddFriend_Event = _addclick;
        }
        
    }

    public class WordItem : Item
    {
        private Text InitialsTex;
        private WordData _worddata;

        void Awake()
        {
            InitialsTex = transform.Find("Initials").GetComponent<Text>();

            cellIdentifier = "Word";
        }

        public override void SetData(Data data)
        {
            base.SetData(data);
            // The record must be a WordData; for any other type the cast gives null and the next
            // line throws.
            _worddata=data as WordData;
           InitialsTex.text=_worddata.Initials;
        }

    }

    //好友单元
    public class ShareToSelectFriendItem : Item
    {
        private Image AvatarIcon;
        private Sprite sprite;
        private Text Name;
        private Text ID;
        private Text BlogApp;
        private Image AppGroup;
        private QiFriendData _qifrienddata;
        private Button SelectFriend_Btn;
        private Action<string> SelectFriend_Event;

        void Awake()
        {
            AvatarIcon = transform.Find("AvtarGroup/Avatar").GetComponent<Image>();
            // The prefab's own avatar sprite is kept so that rows without an avatar path can be
            // reset to it.
            sprite = AvatarIcon.sprite;
            Name = transform.Find("NickName").GetComponent<Text>();
            ID = transform.Find("ID").GetComponent<Text>();
            AppGroup=transform.Find("BackGroup").GetComponent<Image>();
            BlogApp=transform.Find("BackGroup/APP").GetComponent<Text>();
            cellIdentifier = "DToSelectFriendFriend";
            SelectFriend_Btn = transform.GetComponent<Button>();
            cellIdentifier = "DToSelectFriendFriend";
        }

        public override void SetData(Data data)
        {
            // The record must be a QiFriendData with a non-null BeLongApp, because both are
            // dereferenced below.
            _qifrienddata=data as QiFriendData;
            Name.text=_qifrienddata.UserName;
            ID.text=_qifrienddata.ID;
            SelectFriend_Event=_qifrienddata.AddFriend_Event;
            // BeLongApp picks the tag background and text; any value other than the two matched
            // names gets the third style.
            if(_qifrienddata.BeLongApp.Equals("琦商"))
            {
                AppGroup.GetComponent<Image>().sprite=QCResourceManager.Load<Sprite>("Textrue/button_yuanjiao2px_04");
                BlogApp.text=TextDataManager.Instance.GetText(30005);
            }
            else if(_qifrienddata.BeLongApp.Equals("琦友"))
            {
                AppGroup.GetComponent<Image>().sprite=QCResourceManager.Load<Sprite>("Textrue/button_yuanjiao2px_05");
                BlogApp.text=TextDataManager.Instance.GetText(30004);
            }
            else
            {
                AppGroup.GetComponent<Image>().sprite=QCResourceManager.Load<Sprite>("Textrue/button_yuanjiao2px_03");
                BlogApp.text=TextDataManager.Instance.GetText(30006);
            }

             // With an empty avatar path the avatar goes back to the cell's original picture.
             if (!string.IsNullOrEmpty(_qifrienddata.UserAvatarSpritePath))
                     {
            TMonoSingleton<QCResourceManager>.Instance.SetSprite(_qifrienddata.UserAvatarSpritePath, AvatarIcon, false);
                     }
             else
                     {
            AvatarIcon.sprite = sprite;
                     }

            // Cells are reused, so the old listener is cleared first; otherwise one click would
            // also report every friend this cell showed before.
            SelectFriend_Btn.onClick.RemoveAllListeners();
            SelectFriend_Btn.onClick.AddListener(() =>
                {
                AddFriendClick();
                });

        }

        private void AddFriendClick()
        {
            SelectFriend_Event.Invoke(_qifrienddata.ID);
        }


    }
}
