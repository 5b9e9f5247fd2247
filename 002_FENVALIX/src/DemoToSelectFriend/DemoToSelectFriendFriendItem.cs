/*
 * Scroller cell for one friend row. Awake caches the child Image and Text components and the
 * avatar's starting sprite. SetData fills in the name and ID, picks the badge sprite and text from
 * BeLongApp, loads the avatar or restores the cached default, and rebinds the cell button to the
 * row's AddFriend_Event. Cells are reused across rows, so each SetData call overwrites all of
 * these. OnDestroy clears the sprites and asks Unity to unload unused assets.
 */
using System;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager.Resource;

namespace DemoToSelectFriend
{
    public class DemoToSelectFriendFriendItem : Item
    {
        Image AvatarIcon;

        Sprite sprite;

        Text Name;
        Text ID;
        Text BlogApp;

        Image AppGroup;
        private QiFriendData _qifrienddata;
        Button SelectFriend_Btn;

        Action<string> SelectFriend_Event;



        void Awake()
        {
            AvatarIcon = transform.Find("AvtarGroup/Avatar").GetComponent<Image>();
            // Saved before any row is bound, so it holds the prefab's own picture.
            sprite = AvatarIcon.sprite;
            Name = transform.Find("NickName").GetComponent<Text>();
            ID = transform.Find("ID").GetComponent<Text>();
            AppGroup = transform.Find("BackGroup").GetComponent<Image>();
            BlogApp = transform.Find("BackGroup/APP").GetComponent<Text>();
            cellIdentifier = "DToSelectFriendFriend";
            SelectFriend_Btn = transform.GetComponent<Button>();


            cellIdentifier = "DemoToSelectFriendFriend";


        }


        /// <summary>
        /// 设置好友数据
        /// </summary>
        /// <param name="data">Data.</param>
        public override void SetData(Data data)
        {


            // Expects a QiFriendData and does not call the base, so the inherited _data field
            // stays unset for this cell.
            _qifrienddata = data as QiFriendData;
            Name.text = _qifrienddata.UserName;
            ID.text = _qifrienddata.ID;

            SelectFriend_Event = _qifrienddata.AddFriend_Event;
            // Two fixed labels each get their own sprite and text id; every other value falls to
            // the third pair.
            if (_qifrienddata.BeLongApp.Equals("琦商"))
            {
                AppGroup.GetComponent<Image>().sprite = QCResourceManager.Load<Sprite>("Textrue/button_yuanjiao2px_04");
                BlogApp.text = TextDataManager.Instance.GetText(30005);
            }
            else if (_qifrienddata.BeLongApp.Equals("琦友"))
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

            // Listeners are cleared first because the cell is reused; without this, one click
            // would fire the handler of every row the cell has shown.
            SelectFriend_Btn.onClick.RemoveAllListeners();
            SelectFriend_Btn.onClick.AddListener(() => { AddFriendClick(); });


        }
        System.Collections.IEnumerator GetAvatarIcon()
        {
            WWW www = new WWW(_qifrienddata.UserAvatarSpritePath);

            yield return www;
            if (www.error != null)
            {
                DebugConsole.LogError(www.error);
            }
            //实例化一个Texture2D类型，用于中转数据
            Texture2D textrue = www.texture;
            //创建一个新的sprite类
            sprite = Sprite.Create(textrue, new Rect(Vector2.zero, new Vector2(textrue.width, textrue.height)), Vector2.zero);
            //存储数据到image中

          
            AvatarIcon.sprite = sprite;
        }

        /// <summary>
        /// 选取好友
        /// </summary>
        void AddFriendClick()
        {
            // Passes only the row's ID to the callback stored in SetData.
            SelectFriend_Event(_qifrienddata.ID);
        }


        void OnDestroy()
        {

            sprite = null;
            AvatarIcon.sprite = null;
            // UnloadUnusedAssets frees only assets nothing references, which is why both sprite
            // references are cleared first.
            Resources.UnloadUnusedAssets();
        }
    }

}
