/*
 * Defines the rows and cell views of the 4D collection list shown with EnhancedScroller.
 * FourDCollectionData copies one server record and carries three callbacks. OneItem, TwoItem and
 * ThreeItem are row cells that pass each Data in a list to their child at the same index, and
 * QCItem draws one record. QCItem shows the cover through QCResourceManager, downloads the
 * sharer's avatar in a coroutine, picks a header color by app id, and routes mask, click and long
 * press to the record's callbacks. Because the scroller reuses cells, QCItem resets listeners and
 * discards late downloads on each SetData.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using RALNOZA.Core.Manager.Resource;
using RALNOZA.Core.Main;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
namespace FourDCollection
{


    public class FourDCollectionData : Data
    {
        public string userId; //用户ID
        public int type;//类型
        public string title;//标题
        public int periodDays;//有效天数
        public string expireTime;//过期时间
        public int isDeleted;//是否删除
        public int isRead;//是否阅读
        public string createTime;//创建日期
        public string shareRecordId;//分享记录ID
        public string nickName;//昵称
        public string avatar;//头像地址
        public string coverUrl;//封面地址
        public string shareId;//分享ID
        public int userAppId;
        public Action<QCItem> LongPressEvent; //长按事件
        public Action<string> DeleteEvent;  //删除事件
        public Action<FourDCollectionData> SelectEvent; //选择事件


        /// <summary>
        /// Copies every field of the record; the callbacks are stored as given and may be null.
        /// </summary>
        public FourDCollectionData(MyFourd myFourd, Action<QCItem> _LongPressEvent, Action<string> _DeleteEvent, Action<FourDCollectionData> _SelectEvent)
        {
            this.userId = myFourd.userId;
            this.type = myFourd.type;
            this.title = myFourd.title;
            this.periodDays = myFourd.periodDays;
            this.expireTime = myFourd.expireTime;
            this.isDeleted = myFourd.isDeleted;
            this.isRead = myFourd.isRead;
            this.createTime = myFourd.createTime;
            this.shareRecordId = myFourd.shareRecordId;
            this.nickName = myFourd.nickName;
            this.avatar = myFourd.avatar;
            this.coverUrl = myFourd.coverUrl;
            this.shareId = myFourd.shareId;
            this.userAppId = myFourd.userAppId;
            this.LongPressEvent = _LongPressEvent;
            this.DeleteEvent = _DeleteEvent;
            this.SelectEvent = _SelectEvent;
        }

        /// <summary>
        /// Fills only the record id and the cover URL; every other field keeps its default, and all
        /// three callbacks are null.
        /// </summary>
        public FourDCollectionData(string id, string url)
        {
            this.shareRecordId = id;
            this.coverUrl = url;
        }

    }

    public class Item : EnhancedScrollerCellView
    {
        /// <summary>
        /// QCItem overrides SetData without calling this base, so for QCItem this field stays unset
        /// and the typed data field is used instead.
        /// </summary>
        protected Data _data;

        public virtual void SetData(Data data)
        {
            this._data = data;
        }
        public virtual void SetData(List<Data> datas)
        {
        }
    }
    public class OneItem : Item
    {
        private void Awake()
        {
            // cellIdentifier lets EnhancedScroller recycle cells of the same kind.
            this.cellIdentifier = "OneItem";
        }
        public override void SetData(List<Data> datas)
        {
            // Child i gets datas[i]. The list must not be longer than the child count, and
            // children past its end keep their previous data.
            for (int i = 0; i < datas.Count; i++)
            {
                transform.GetChild(i).GetComponent<Item>().SetData(datas[i]);
            }
        }
    }
    public class QCItem : Item
    {
        private LongPressOrClick Avatar_LongPress;  //头像
        private Button Mask_Btn;  //删除
        private Image Avatar_Image;
        private Image UserAvatar;   //用户头像
        private Image AvatarColor;  //客户头像
        private Sprite Avatarsprite;    //头像
        private Sprite originalAvatar;  //默认头像
        private Text Name;    //姓名
        private Text title;   //标题

        private FourDCollectionData data;
        private Action<QCItem> LongPressEvent;  //长按事件
        private Action<string> DeleteEvent;  //删除事件
        private Action<FourDCollectionData> SelectEvent;  //选择事件

        private void Awake()
        {
            Avatar_LongPress = transform.Find("Avatar").GetComponent<LongPressOrClick>();
            Avatar_Image = transform.Find("Avatar").GetComponent<Image>();
            UserAvatar = transform.Find("Image/UserAvatar/Image").GetComponent<Image>();
            // The prefab's sprite is kept so rows without an avatar can fall back to it.
            originalAvatar = UserAvatar.sprite;
            AvatarColor = transform.Find("Image").GetComponent<Image>();
            Name = transform.Find("Name").GetComponent<Text>();
            Mask_Btn = transform.Find("Mask").GetComponent<Button>();
            title = transform.Find("Text").GetComponent<Text>();
            this.cellIdentifier = "QCItem";
        }

        public override void SetData(Data _data)
        {
            // The cast requires FourDCollectionData; any other Data makes data null, and the next
            // line then throws.
            data = _data as FourDCollectionData;
            TMonoSingleton<QCResourceManager>.Instance.SetSprite(data.coverUrl, Avatar_Image);
            // A row with no avatar shows the cell's original picture, not the previous row's.
            if (!string.IsNullOrEmpty(data.avatar))
            {
                // Until the download finishes, the cell keeps showing whatever avatar it showed
                // before.
                StartCoroutine(GetAvatarIcon());
            }
            else
            {
                UserAvatar.sprite = originalAvatar;
            }
            if (string.IsNullOrEmpty(data.title))
            {
                // With no title, the nickname is used instead: nickname X gives X的房子.
                title.text = data.nickName + "的房子";
            }
            else
            {
                title.text = data.title;
            }

            Name.text = data.nickName;
            SetColor(data.userAppId);
            if (Mask_Btn != null)
            {
                // SetData runs again on a reused cell, so old listeners are removed first.
                Mask_Btn.onClick.RemoveAllListeners();
                Mask_Btn.onClick.AddListener(() =>
                {
                    DeleteClick();
                });
            }

            if (Avatar_LongPress != null)
            {
                Avatar_LongPress.onClick.RemoveAllListeners();
                Avatar_LongPress.onClick.AddListener(() =>
               {
                   SelectClick();
               });
            }

            if (Avatar_LongPress != null)
            {
                Avatar_LongPress.onLongPress.RemoveAllListeners();
                Avatar_LongPress.onLongPress.AddListener(()=>
                {
                    Long_Press();
                });
            }


            // A callback is replaced only when the new record has one, so a record built with the
            // id-and-URL constructor keeps the callbacks left on this cell by its previous row.
            if (data.LongPressEvent != null)
            {
                this.LongPressEvent = data.LongPressEvent;
            }
            if (data.DeleteEvent != null)
            {
                this.DeleteEvent = data.DeleteEvent;
            }
            if (data.SelectEvent != null)
            {
                this.SelectEvent = data.SelectEvent;
            }
        }

        /// <summary>
        /// Channels are given from 0 to 255 and divided by 255 into Unity's 0 to 1 range, so 252
        /// becomes about 0.988. App ids other than 6, 7 and 9 leave the color unchanged, which on a
        /// reused cell is the previous row's color.
        /// </summary>
        private void SetColor(int userAppId)
        {
            if (userAppId == 6)
            {
                AvatarColor.color = new Color(252, 149, 41, 255) / 255;
            }
            else if (userAppId == 7)
            {
                AvatarColor.color = new Color(0, 127, 130, 255) / 255;
            }
            else if (userAppId == 9)
            {
                AvatarColor.color = new Color(22, 68, 79, 255) / 255;
            }

        }

        /// <summary>
        /// Downloads the avatar from the test or the production asset host, chosen by
        /// QCConfig.currentEnvironment; any other environment downloads nothing. The avatar path is
        /// appended to the host as it is.
        /// </summary>
        IEnumerator GetAvatarIcon()
        {
            if (QCConfig.currentEnvironment == QCDefaults.ENVIRONMENT_TYPE.TEST || QCConfig.currentEnvironment == QCDefaults.ENVIRONMENT_TYPE.DEVELOPMENT)
            {
                string avatar = data.avatar;
                WWW www = new WWW("https://assets-test.example/static/resource" + avatar);
                yield return www;
                // The cell may have been reused while waiting. If its record or avatar path has
                // changed, this result is thrown away so it does not overwrite the newer row's
                // avatar.
                if (data == null || data.avatar != avatar)
                {
                    www.Dispose();
                    yield break;
                }
                // An error is only logged; the code still builds a sprite from the request's
                // texture.
                if (www.error != null)
                {
                    DebugConsole.LogError(www.error);
                }
                Texture2D textrue = www.texture;
                // The previous downloaded sprite and its texture belong to this cell and are
                // destroyed before being replaced, so repeated downloads do not pile up textures.
                if (Avatarsprite != null)
                {
                    Destroy(Avatarsprite.texture);
                    Destroy(Avatarsprite);
                }
                // The rect covers the whole texture, and the pivot is the bottom-left corner.
                Avatarsprite = Sprite.Create(textrue,new Rect(Vector2.zero,new Vector2(textrue.width,textrue.height)),Vector2.zero);
                UserAvatar.sprite = Avatarsprite;
                www.Dispose();
            }

            else if (QCConfig.currentEnvironment == QCDefaults.ENVIRONMENT_TYPE.PRODUCTION)
            {
                string avatar = data.avatar;
                WWW www = new WWW("https://assets.example/static/resource" + avatar);
                yield return www;
                // Same stale-result check as in the test branch.
                if (data == null || data.avatar != avatar)
                {
                    www.Dispose();
                    yield break;
                }
                if (www.error != null)
                {
                    DebugConsole.LogError(www.error);
                }
                Texture2D textrue = www.texture;
                if (Avatarsprite != null)
                {
                    Destroy(Avatarsprite.texture);
                    Destroy(Avatarsprite);
                }
                Avatarsprite = Sprite.Create(textrue, new Rect(Vector2.zero, new Vector2(textrue.width, textrue.height)), Vector2.zero);
                UserAvatar.sprite = Avatarsprite;
                www.Dispose();
            }
        }


        /// <summary>
        /// Shows the delete mask first, then passes this cell to the long-press callback, which
        /// must have been supplied by this record or an earlier one.
        /// </summary>
        private void Long_Press()
        {
            SetActiveMaskUI(true);
            LongPressEvent.Invoke(this);
        }


        private void SelectClick()
        {
            // Only a non-empty expiry is checked. It is parsed with DateTime.Parse, which throws
            // on text it cannot read, and compared with local time; an expired record shows a
            // prompt and never reaches SelectEvent.
            if (!string.IsNullOrEmpty(data.expireTime) && data.expireTime != string.Empty)
            {
                DateTime expireTime = DateTime.Parse(data.expireTime);
                if (DateTime.Now > expireTime)
                {
                    RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("GlobalPromptCommand", "此消息失效,无法查看", GlobalPromptMediator.NAME);
                    return;
                }
            }
            SelectEvent.Invoke(data);
        }



        /// <summary>
        /// Shows or hides the delete button that covers the cell; Long_Press is the only shown
        /// caller that turns it on.
        /// </summary>
        public void SetActiveMaskUI(bool state)
        {
            Mask_Btn.gameObject.SetActive(state);
        }
        private void DeleteClick()
        {
            // Only the record's share id is passed to the delete callback.
            DeleteEvent.Invoke(data.shareRecordId);
        }
    }


    public class ThreeItem : Item
    {
        private void Awake()
        {
            this.cellIdentifier = "ThreeItem";
        }
        /// <summary>
        /// Same per-child mapping as OneItem: child i gets datas[i].
        /// </summary>
        public override void SetData(List<Data> datas)
        {
            for (int i = 0; i < datas.Count; i++)
            {
                transform.GetChild(i).GetComponent<Item>().SetData(datas[i]);
            }
        }

    }

    public class TwoItem : Item
    {
        private void Awake()
        {
            this.cellIdentifier = "TwoItem";
        }
        /// <summary>
        /// Same per-child mapping as OneItem: child i gets datas[i].
        /// </summary>
        public override void SetData(List<Data> datas)
        {
            for (int i = 0; i < datas.Count; i++)
            {
                transform.GetChild(i).GetComponent<Item>().SetData(datas[i]);
            }
        }
    }

}
