/// <summary>
/// 好友类型
/// </summary>
using System;
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager.Resource;
namespace AddressBookFriend {
    public class AddressBookQiFriendsItem : Item {
        private Button AvatarIcon_Btn;
        private Sprite sprite;
        private Text Name;
        private Text ID;
        private Text BlogApp;
        private Button StateofAdd;
        private Image AppGroup;

        private QiFriendData _qifrienddata;
        System.Action<string> AddFriend_Event;
        private void Awake() {
            // Child widgets are found by fixed paths under this cell, so renaming
            // AvtarGroup/Avatar, NickName, ID, BackGroup, BackGroup/APP or StateofAdd in the
            // prefab breaks binding. The avatar button's starting sprite is kept as the fallback
            // avatar.
            AvatarIcon_Btn = transform.Find("AvtarGroup/Avatar").GetComponent<Button>();
            sprite = AvatarIcon_Btn.image.sprite;
            Name = transform.Find("NickName").GetComponent<Text>();
            ID = transform.Find("ID").GetComponent<Text>();
            AppGroup = transform.Find("BackGroup").GetComponent<Image>();
            BlogApp = transform.Find("BackGroup/APP").GetComponent<Text>();
            StateofAdd = transform.Find("StateofAdd").GetComponent<Button>();
            // The scroller uses this identifier to recycle cells of the same kind.
            cellIdentifier = "AddressBookQiFriends";
        }

        /// <summary>
        /// Cells are recycled, so every call rewrites the app badge, the add button state and the
        /// avatar instead of keeping what the previous friend left behind.
        /// </summary>
        public override void SetData(AddressBookFriend.Data data) {

            _qifrienddata = data as QiFriendData;
            Name.text = _qifrienddata.UserName;
            ID.text = _qifrienddata.ID;
            AddFriend_Event = _qifrienddata.AddFriend_Event;
            //判断所属app
            if (_qifrienddata.BeLongApp.Equals("琦商")) {
                AppGroup.GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/button_yuanjiao2px_04");
                BlogApp.text = TextDataManager.Instance.GetText(30005);
            } else if (_qifrienddata.BeLongApp.Equals("琦友")) {
                AppGroup.GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/button_yuanjiao2px_05");
                BlogApp.text = TextDataManager.Instance.GetText(30004);
            } else {
                AppGroup.GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/button_yuanjiao2px_03");
                BlogApp.text = TextDataManager.Instance.GetText(30006);
            }
            //判断状态
            if (_qifrienddata.AddState.Equals("1")) {
                StateofAdd.interactable = false;
                StateofAdd.GetComponent<Image>().sprite = null;
                // Dividing the 0–255 channels by 255 gives about (0.886, 0.886, 0.886, 1), an
                // opaque light grey for the already-added label.
                StateofAdd.transform.GetChild(0).GetComponent<Text>().color = new Color(226f, 226f, 226f, 255f) / 255f;
                StateofAdd.transform.GetChild(0).GetComponent<Text>().text = TextDataManager.Instance.GetText(30040);
            } else {
                StateofAdd.interactable = true;
                StateofAdd.GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/button_yuanjiao2px_02");
                StateofAdd.transform.GetChild(0).GetComponent<Text>().color = new Color(255f, 186f, 21f, 255f) / 255f;
                StateofAdd.transform.GetChild(0).GetComponent<Text>().text = TextDataManager.Instance.GetText(30053);
                // Clearing first stops a recycled cell from firing one handler per earlier
                // binding.
                StateofAdd.onClick.RemoveAllListeners();
                StateofAdd.onClick.AddListener(delegate ()
                {

                    AddFriendClick();
                });
            }

            //设置头像
            if(!string.IsNullOrEmpty(_qifrienddata.UserAvatarSpritePath))
            {
                QCResourceManager.Instance.SetSprite(_qifrienddata.UserAvatarSpritePath, AvatarIcon_Btn.image, false);
            }
            else
            {
                // Without a path, the avatar goes back to the sprite cached in Awake, so a
                // recycled cell does not show the previous friend's picture.
                AvatarIcon_Btn.image.sprite = sprite;
            }
        }

        private void AddFriendClick() {
            // _qifrienddata is read at click time, so the click reports the UserId of the friend
            // bound at that moment.
            AddFriend_Event.Invoke(_qifrienddata.UserId);
           }
    }
}
