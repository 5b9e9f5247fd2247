/*
 * Defines the cells of the add-friend search list and the plain data records that feed them. A
 * page builds Data records (SearchData, AddFriendData, FloorData), and the scroller hands each one
 * to a matching Item subclass through SetData. SetData copies the record's fields into the cell's
 * UI and keeps the record's callback. AddFriendItem shows a found user with an app badge, an
 * add-state button and an avatar; clicking the button calls the record's callback with the user's
 * UseId. FloorItem only marks the final row of the list.
 */
using System;
using RALNOZA.Core.Manager.Resource;
using UnityEngine;
using UnityEngine.UI;

namespace AddFriend {
    public class AddFriendItem : Item {
        private Button AvatarIcon_Btn;
        private Text Name;
        private Text ID;
        private Text BlogApp;
        private Image AppGroup;
        private Button StateofAdd_Btn;
        private AddFriendData _qifrienddata;
        private Action<string> AddFriend_Event;
        Sprite sprite;
        public AddFriendItem () { }
        private void Awake () {

            AvatarIcon_Btn = transform.Find ("BackAvatar/Avatar").GetComponent<Button> ();
            Name = transform.Find ("NickName").GetComponent<Text> ();
            ID = transform.Find ("ID").GetComponent<Text> ();
            BlogApp = transform.Find ("BackGroup/APP").GetComponent<Text> ();
            AppGroup = transform.Find ("BackGroup").GetComponent<Image> ();
            StateofAdd_Btn = transform.Find ("StateofAdd").GetComponent<Button> ();
            // Keeps the prefab's own avatar sprite, so a recycled cell that showed a loaded avatar
            // can be reset when its next record has no path.
            sprite = AvatarIcon_Btn.image.sprite;
            // The scroller uses this identifier to match recycled cells to this kind of cell.
            cellIdentifier = "AddFriend";
        }
        public override void SetData (Data data) {
            // The cast gives null for any other Data subtype, so this cell must only receive
            // AddFriendData.
            _qifrienddata = data as AddFriendData;
            Name.text = _qifrienddata.UserName;
            ID.text = _qifrienddata.ID;
            AddFriend_Event = _qifrienddata.AddFriend_Event;
            // Chooses the badge sprite and label text from BeLongApp. Two fixed labels each get
            // their own pair, and every other value falls to the third pair. BeLongApp and
            // AddState must not be null, because Equals is called on them.
            if (_qifrienddata.BeLongApp.Equals ("琦商")) {
                AppGroup.GetComponent<Image> ().sprite = QCResourceManager.Load<Sprite> ("Textrue/button_yuanjiao2px_04");
                BlogApp.text = TextDataManager.Instance.GetText (30036);
            } else if (_qifrienddata.BeLongApp.Equals ("琦友")) {
                AppGroup.GetComponent<Image> ().sprite = QCResourceManager.Load<Sprite> ("Textrue/button_yuanjiao2px_05");
                BlogApp.text = TextDataManager.Instance.GetText (30035);
            } else {
                AppGroup.GetComponent<Image> ().sprite = QCResourceManager.Load<Sprite> ("Textrue/button_yuanjiao2px_03");
                BlogApp.text = TextDataManager.Instance.GetText (30037);

            }
            // AddState "1" disables the button, removes its background and greys its label; any
            // other value makes the button clickable.
            if (_qifrienddata.AddState.Equals ("1")) {
                StateofAdd_Btn.interactable = false;
                StateofAdd_Btn.transform.GetComponent<Image> ().sprite = null;

                // Channels are written on a 0-255 scale and divided by 255, so 226 becomes about
                // 0.886 per channel and alpha 255 becomes 1.
                StateofAdd_Btn.transform.GetChild (0).GetComponent<Text> ().color = new Color (226f, 226f, 226f, 255f) / 255;
                StateofAdd_Btn.transform.GetChild (0).GetComponent<Text> ().text = TextDataManager.Instance.GetText (30040);
            } else {
                StateofAdd_Btn.interactable = true;
                StateofAdd_Btn.transform.GetComponent<Image> ().sprite = QCResourceManager.Load<Sprite> ("Textrue/button_yuanjiao2px_01");
                StateofAdd_Btn.transform.GetChild (0).GetComponent<Text> ().color = new Color (87f, 188f, 204f, 255f) / 255;
                StateofAdd_Btn.transform.GetChild (0).GetComponent<Text> ().text = TextDataManager.Instance.GetText (30053);
                // The scroller reuses cells, so old listeners are removed first; otherwise a
                // recycled cell would fire once for each earlier SetData.
                StateofAdd_Btn.onClick.RemoveAllListeners ();
                StateofAdd_Btn.onClick.AddListener (() => { AddFriend_Click (); });
            }

            // Without an avatar path, the cell shows the prefab's default avatar.
            if (!string.IsNullOrEmpty (_qifrienddata.UserAvatarSpritePath)) {
                QCResourceManager.Instance.SetSprite (_qifrienddata.UserAvatarSpritePath, AvatarIcon_Btn.image, false);
            } else {
                AvatarIcon_Btn.image.sprite = sprite;
            }
        }

        /// <summary>
        /// Passes UseId, not the displayed ID; the search page fills UseId from the friend's
        /// buddyUserId.
        /// </summary>
        private void AddFriend_Click () {
            AddFriend_Event (_qifrienddata.UseId);
        }
    }

    /// <summary>
    /// An empty base type, so that one list can hold text rows, user rows and the end row; cells
    /// tell them apart by runtime type.
    /// </summary>
    public class Data {
        public Data () { }
    }

    /// <summary>
    /// A row that shows a text and, when Search_Event is set, calls it with that text on click.
    /// </summary>
    public class SearchData : Data {
        public string Content;
        public Action<string> Search_Event;
        public SearchData (string _content, Action<string> _searchevent) {
            Content = _content;
            Search_Event = _searchevent;
        }
    }

    /// <summary>
    /// The record for one found user. Its constructor takes the callback before the add state,
    /// which differs from the field order.
    /// </summary>
    public class AddFriendData : Data {
        public string UserName;
        public string ID;
        public string UseId;
        public string UserAvatarSpritePath;
        public string BeLongApp;
        public string AddState;
        public Action<string> AddFriend_Event;
        public AddFriendData (string _name, string _id, string _userid, string _useravatarspritepath, string _belongapp, Action<string> _addfriendevent,
            string _addstate) {
            UserName = _name;
            ID = _id;
            UseId = _userid;
            UserAvatarSpritePath = _useravatarspritepath;
            BeLongApp = _belongapp;
            AddFriend_Event = _addfriendevent;
            AddState = _addstate;
        }
    }
    /// <summary>
    /// A marker record for the final row. It carries no data, and FloorItem only runs the base
    /// SetData, which stores it.
    /// </summary>
    public class FloorData : Data {
        public FloorData () { }
    }
    public class FloorItem : Item {
        public FloorItem () { }
        private void Awake () {
            cellIdentifier = "Floor";
        }
    }
}
