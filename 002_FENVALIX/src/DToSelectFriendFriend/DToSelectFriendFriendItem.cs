/*
 * Defines the row data and cell views for a friend list shown in an EnhancedScroller. A Data base
 * class has three kinds: an initial-letter header, a friend entry and an empty floor row, and each
 * has a matching Item cell. Each cell's Awake finds its child components by path and sets
 * cellIdentifier, so Awake must run before SetData. A caller then passes the matching Data subtype
 * to SetData to fill the cell. Friend cells show an app badge, name, ID and avatar, and on click
 * call the friend's AddFriend_Event with its ID.
 */
using System;
using System.Collections.Generic;
using RALNOZA.Core.Manager.Resource;
using UnityEngine;
using UnityEngine.UI;

namespace DToSelectFriendFriend
{    
    
    public class Data
    {
        public Data()
        {
        }
    }

    /// <summary>
    /// 首字母数据
    /// </summary>
    public class WordData : Data
    {
        public string Initials;

        public WordData(string _initials) : base()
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
        public string BeLongApp;

        /// <summary>
        /// The friend cell calls this with ID when its button is clicked.
        /// </summary>
        public Action<string> AddFriend_Event;

        public QiFriendData(string _name,string _id,string _useravatarspritepath,string _belongapp, Action<string> _addclick):base()
        {
            UserName = _name;
            ID = _id;
            UserAvatarSpritePath = _useravatarspritepath;
            BeLongApp = _belongapp;

            AddFriend_Event = _addclick;

        }

    }

    public class FloorData : Data
    {
        public FloorData()
        {
        }
    }

    public class DToSelectFriendFriendItem: Item
    {
        private Image AvatarIcon;
        /// <summary>
        /// Holds the avatar picture the prefab starts with, captured in Awake, so SetData can put
        /// it back for friends that have no avatar path.
        /// </summary>
        Sprite sprite;
        private Text Name;
        private Text ID;
        private Text BlogApp;
        private Image AppGroup;
        
        
        private QiFriendData _qifrienddata;

        private Button SelectFriend_Btn;


        private Action<string> SelectFriend_Event;
        
        public DToSelectFriendFriendItem()
        {

        }

        private void Awake()
        {
            // These paths must match the prefab hierarchy: Transform.Find returns null for a
            // missing child, and GetComponent on it then throws.
            AvatarIcon = transform.Find("AvtarGroup/Avatar").GetComponent<Image>();
            sprite = AvatarIcon.sprite;
            Name = transform.Find("NickName").GetComponent<Text>();
            ID = transform.Find("ID").GetComponent<Text>();
            AppGroup = transform.Find("BackGroup").GetComponent<Image>();
            BlogApp = transform.Find("BackGroup/APP").GetComponent<Text>();

            // EnhancedScroller uses cellIdentifier to pool and reuse cells of this kind.
            cellIdentifier = "DToSelectFriendFriend";
            
            SelectFriend_Btn = transform.GetComponent<Button>();


            cellIdentifier = "DToSelectFriendFriend";
        }

        /// <summary>
        /// Expects a QiFriendData: the as cast yields null for any other Data type, and the field
        /// reads that follow would then throw.
        /// </summary>
        public override void SetData(Data data)
        {
            _qifrienddata = data as QiFriendData;
            Name.text = _qifrienddata.UserName;
            ID.text = _qifrienddata.ID;
            SelectFriend_Event = _qifrienddata.AddFriend_Event;
            // Picks the badge sprite and text id from BeLongApp: two known labels each get their
            // own pair, and every other value gets the third pair. BeLongApp must not be null,
            // since Equals is called on it.
            if (_qifrienddata.BeLongApp.Equals("琦商"))
            {
                AppGroup.GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/button_yuanjiao2px_04");
                BlogApp.text = TextDataManager.Instance.GetText(30005);
            }
            else if(_qifrienddata.BeLongApp.Equals("琦友"))
            {
                AppGroup.GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/button_yuanjiao2px_05");
                BlogApp.text = TextDataManager.Instance.GetText(30004);
            }
            else
            {
                AppGroup.GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/button_yuanjiao2px_03");
                BlogApp.text = TextDataManager.Instance.GetText(30006);
            }
            // With an empty path the avatar image goes back to the cell's original picture.
            if (!string.IsNullOrEmpty(_qifrienddata.UserAvatarSpritePath))
            {
                TMonoSingleton<QCResourceManager>.Instance.SetSprite(_qifrienddata.UserAvatarSpritePath, AvatarIcon, false);
            }
            else
            {
                AvatarIcon.sprite = sprite;
            }
            
            // Reused cells get SetData again, so the earlier listener is removed first.
            SelectFriend_Btn.onClick.RemoveAllListeners();
            SelectFriend_Btn.onClick.AddListener(()=>{AddFriendClick();});
        }

        /// <summary>
        /// Coroutine that downloads the avatar path with WWW, builds a sprite covering the whole
        /// texture with its pivot at the bottom-left corner, and shows it. An error is logged, and
        /// the texture is still read afterwards.
        /// </summary>
        System.Collections.IEnumerator GetAvatarIcon()
        {
            WWW www=new WWW(_qifrienddata.UserAvatarSpritePath);
            yield return www;
            if (www.error!=null)
            {
                DebugConsole.LogError(www.error);
            }
            Texture2D textrue = www.texture;
            sprite = Sprite.Create(textrue, new Rect(Vector2.zero, new Vector2(textrue.width, textrue.height)), Vector2.zero);
            AvatarIcon.sprite = sprite;
        }

        /// <summary>
        /// Runs from the button listener that SetData registers, passing the shown friend's ID to
        /// the event taken from its data.
        /// </summary>
        private void AddFriendClick()
        {
            SelectFriend_Event(_qifrienddata.ID);
        }
        
        /// <summary>
        /// Clears this cell's own sprite references before Resources.UnloadUnusedAssets, so they no
        /// longer keep those assets loaded.
        /// </summary>
        private void OnDestroy()
        {
            sprite = null;
            AvatarIcon.sprite = null;
            Resources.UnloadUnusedAssets();
        }
    }

    /// <summary>
    /// Content-free spacer row. It is pooled under the "Floor" identifier.
    /// </summary>
    public class FloorItem : Item
    {
        public FloorItem()
        {
        }

        private void Awake()
        {
            cellIdentifier = "Floor";
        }
    }

    public class Item: EnhancedUI.EnhancedScroller.EnhancedScrollerCellView
    {
        protected Data _data;
        
        public Item()
        {
        }

        /// <summary>
        /// Stores the row data. Subclasses that override this call base only where they need _data.
        /// </summary>
        public virtual void SetData(Data data)
        {
            _data = data;
        }
    }

    /// <summary>
    /// 首字母对应TPYE
    /// </summary>
    public class WordItem : Item
    {
        private Text InitialsTex;

        private WordData _worddata;
        
        public WordItem()
        {

        }

        private void Awake()
        {
            InitialsTex = transform.Find("Initials").GetComponent<Text>();
            cellIdentifier = "Word";
        }

        /// <summary>
        /// Stores _data through the base first, then expects a WordData: any other type gives null
        /// and the Text assignment throws.
        /// </summary>
        public override void SetData(Data data)
        {
            base.SetData(data);
            _worddata = data as WordData;
            InitialsTex.text = _worddata.Initials;
        }
    }

}
