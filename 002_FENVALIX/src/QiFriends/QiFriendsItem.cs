/*
 * Cells and data for a scrolling friend list built on EnhancedScroller. Data is the base for three
 * kinds: WordData holds a heading letter, QiFriendData holds one friend's display fields and three
 * callbacks, and FloorData carries nothing. Each kind is paired with an Item subclass that sets
 * its cellIdentifier in Awake. QiFriendsItem.SetData fills name, ID, product badge, avatar and
 * unread count, and rebinds the buttons so a click calls the current data's callback. Because the
 * scroller reuses cell views, SetData resets every visual piece instead of relying on state left
 * by an earlier row.
 */
using RALNOZA.Core.Manager.Resource;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace QiFriends
{
    public class Data
    {
    }
    public class WordData : Data
    {
        public string Initials;

        public WordData(string _initials)
        {
            this.Initials = _initials;
        }
    }
    public class QiFriendData : Data
    {
        public string UserName;
        public string Buddynode;
        public string ID;
        public string UserAvatarSpritePath;
        public string UseId;
        public string BeLongApp;
        public string IsDrop;
        public int MessageCount;
        public Action<string> AvatarIcon_Event;
        public Action<string> Message_Event;
        public Action<string> Drop_Event;
        /// <summary>
        /// The parameter order differs from the field order: _buddynode comes third but is assigned
        /// last, and _id and _useid are separate values. Callers must pass them in exactly this
        /// order.
        /// </summary>
        public QiFriendData(int _MessageCount,string _name,string _buddynode, string _id, string _useid, string _useravatarspritepath, string _belongapp, string _isdrop,
            Action<string> _avatarevent, Action<string> _messageevent, Action<string> _dropevent)
        {
            this.MessageCount = _MessageCount;
            this.UserName = _name;
            this.ID = _id;
            this.UseId = _useid;
            this.UserAvatarSpritePath = _useravatarspritepath;
            this.BeLongApp = _belongapp;
            this.IsDrop = _isdrop;
            this.AvatarIcon_Event = _avatarevent;
            this.Message_Event = _messageevent;
            this.Drop_Event = _dropevent;
            this.Buddynode = _buddynode;
        }
    }
    public class FloorData : Data
    {

    }
    /// <summary>
    /// 琦友列表项
    /// </summary>
    public class QiFriendsItem : Item
    {
        /// <summary>
        /// 头像按钮
        /// </summary>
        private Button AvatarIcon_Btn;
        /// <summary>
        /// 消息按钮
        /// </summary>
        private Button Message_Btn;
        /// <summary>
        /// 接受添加按钮
        /// </summary>
        private Button Drop_Btn;
        /// <summary>
        /// 用户昵称
        /// </summary>
        private Text Name;
        /// <summary>
        /// 展示ID
        /// </summary>
        private Text ID;
        /// <summary>
        /// 业务组
        /// </summary>
        private Text BlogApp;
        /// <summary>
        /// 业务组背景
        /// </summary>
        private Image AppGroup;
        /// <summary>
        /// 消息提示
        /// </summary>
        Image MessageTip;
        /// <summary>
        /// 消息条数
        /// </summary>
        Text MessageCount;
        /// <summary>
        /// 数据
        /// </summary>
        private QiFriendData _qifrienddata;

        Sprite sprite;
        private Action<string> AvatarIcon_Event;
        private Action<string> Message_Event;
        private Action<string> Drop_Event;

        public QiFriendsItem()
        {
        }

        private void Awake()
        {
            this.AvatarIcon_Btn = this.transform.Find("AvatarBackGround/Avatar").GetComponent<Button>();
            // Saves the prefab's default avatar sprite. A reused cell whose new data has no avatar
            // path can then go back to it instead of showing the previous friend.
            this.sprite = this.AvatarIcon_Btn.image.sprite;
            this.Message_Btn = this.transform.Find("Message").GetComponent<Button>();
            this.Drop_Btn = this.transform.Find("Drop").GetComponent<Button>();
            this.Name = this.transform.Find("NickName").GetComponent<Text>();
            this.ID = this.transform.Find("ID").GetComponent<Text>();
            this.BlogApp = this.transform.Find("BackGroup/APP").GetComponent<Text>();
            this.AppGroup = this.transform.Find("BackGroup").GetComponent<Image>();
            this.MessageTip = this.transform.Find("MessageTip").GetComponent<Image>();
            this.MessageCount = this.transform.Find("MessageTip/MessageCount").GetComponent<Text>();

            // The scroller pairs a requested identifier with the prefab that has the same
            // cellIdentifier, so this string must match the one used to ask for friend cells.
            this.cellIdentifier = "QiFriends";
        }

        /// <summary>
        /// 设置UI数据
        /// </summary>
        /// <param name="data"></param>
        public override void SetData(Data data)
        {
            // The cast gives null for non-friend data, and the Buddynode check below then throws.
            this._qifrienddata = data as QiFriendData;
            
            // A non-empty Buddynode is shown in place of UserName.
            if (!string.IsNullOrEmpty(this._qifrienddata.Buddynode))
            {
                this.Name.text = this._qifrienddata.Buddynode;
            }
            else
            {
                this.Name.text = this._qifrienddata.UserName;
            }
            
            this.ID.text = string.Format ("{0}", this._qifrienddata.ID);
            // BeLongApp must match one of the two strings exactly, and anything else gets the
            // third badge and text 30006. A null BeLongApp throws here. These text ids are the
            // same ones QFriendDataPage picks by buddyAppId.
            if (this._qifrienddata.BeLongApp.Equals("琦商"))
            {
                this.AppGroup.GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/button_yuanjiao2px_04");
                this.BlogApp.text = TextDataManager.Instance.GetText(30005);
            }
            else if (this._qifrienddata.BeLongApp.Equals("琦友"))
            {
                this.AppGroup.GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/button_yuanjiao2px_05");
                this.BlogApp.text = TextDataManager.Instance.GetText(30004);
            }
            else
            {
                this.AppGroup.GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/button_yuanjiao2px_03");
                this.BlogApp.text = TextDataManager.Instance.GetText(30006);
            }
            this.AvatarIcon_Event = this._qifrienddata.AvatarIcon_Event;
            this.Message_Event = this._qifrienddata.Message_Event;
            this.Drop_Event = this._qifrienddata.Drop_Event;
            // The drop button is hidden for a null, empty or "0" IsDrop. Any other string, such as
            // "1", shows it.
            if(string.IsNullOrEmpty(this._qifrienddata.IsDrop) || this._qifrienddata.IsDrop.Equals("0"))
            {
                this.Drop_Btn.gameObject.SetActive(false);
            }
            else
            {
                this.Drop_Btn.gameObject.SetActive(true);
            }
            if (!string.IsNullOrEmpty(this._qifrienddata.UserAvatarSpritePath))
            {
                TMonoSingleton<QCResourceManager>.Instance.SetSprite(this._qifrienddata.UserAvatarSpritePath, this.AvatarIcon_Btn.image);
            }
            else
            {
                // With no path the saved default sprite is put back, so an avatar from a previous
                // row does not stay on a reused cell.
                this.AvatarIcon_Btn.image.sprite = this.sprite;
            }
            ReshMessage();
            // Old listeners are removed before new ones are added. Otherwise a reused cell would
            // call earlier rows' callbacks, or fire several times per click.
            AvatarIcon_Btn.onClick.RemoveAllListeners();
            Drop_Btn.onClick.RemoveAllListeners();
            Message_Btn.onClick.RemoveAllListeners();
            AvatarIcon_Btn.onClick.AddListener(() => { this.AvatarIconClick(); });
            Drop_Btn.onClick.AddListener(() => { this.DropClick(); });
            Message_Btn.onClick.AddListener(() => { this.MessageClick(); });
        }

        void ReshMessage()
        {
            // Zero or a negative count hides the badge. For example, 3 shows the badge with "3".
            if(this._qifrienddata.MessageCount> 0)
            {
                this.MessageTip.gameObject.SetActive(true);
                this.MessageCount.text = this._qifrienddata.MessageCount.ToString();
            }
            else
            {
                this.MessageTip.gameObject.SetActive(false);
            }

        }

        private void ReshButton(string currentTab)
        {
        }


        /// <summary>
        /// 头像按钮 被点击
        /// </summary>
        private void AvatarIconClick()
        {
            // The avatar click passes UseId, while the message and drop clicks pass ID. A null
            // callback makes Invoke throw NullReferenceException.
            AvatarIcon_Event.Invoke(_qifrienddata.UseId);
        }

        /// <summary>
        /// 展示消息 被点击
        /// </summary>
        private void MessageClick()
        {
            Message_Event.Invoke(_qifrienddata.ID);
        }

        /// <summary>
        /// 接受添加 被点击 
        /// </summary>
        private void DropClick()
        {
            Drop_Event.Invoke(_qifrienddata.ID);
        }
    }
    public class WordItem : Item
    {

        private Text InitialsTex;
        private WordData _worddata;

        public WordItem()
        {
        }
        private void Awake()
        {
            this.InitialsTex = this.transform.Find("Initials").GetComponent<Text>();

            this.cellIdentifier = "Word";
        }
        public override void SetData(Data data)
        {
            // The base call sets the inherited _data before the heading text is filled.
            base.SetData(data);
            this._worddata = data as WordData;
            // A non-WordData argument makes _worddata null, and this line then throws.
            this.InitialsTex.text = this._worddata.Initials;

        }
    }
    public class FloorItem : Item
    {

        public FloorItem()
        {
        }
        private void Awake()
        {
            // FloorItem has no SetData override, so binding it only stores the data through
            // Item.SetData.
            this.cellIdentifier = "Floor";

        }
    }


    /// <summary>
    /// Base cell for all three kinds. SetData only stores the data unless a subclass overrides it.
    /// </summary>
    public class Item : EnhancedUI.EnhancedScroller.EnhancedScrollerCellView
    {
        protected Data _data;
        public Item()
        {
        }
        public virtual void SetData(Data data)
        {
            this._data = data;

        }
    }

}
