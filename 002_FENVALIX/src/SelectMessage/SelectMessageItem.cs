/*
 * Provides the scroller cells for the message selection list. Row cells (OneItem, TwoItem,
 * ThreeItem) receive a list of entries and pass entry i to the Item on child i. MessageItem shows
 * one MainMessageData and handles taps on its cover. A tap is checked against the selection
 * limits, read from SelectMessagePage.IdCount, before selectcount is raised and the entry is
 * passed to its callback. Each subclass sets cellIdentifier in Awake so the scroller can reuse
 * cells of the same kind.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;

namespace SelectMessage
{
    public class Item : EnhancedScrollerCellView
    {
        protected Data _data;

        /// <summary>
        /// Binds one entry. Row cells use the list overload instead; the base versions only store
        /// the entry or ignore the list.
        /// </summary>
        public virtual void SetData(Data data)
        {
            _data = data;
        }

        public virtual void SetData(List<Data> datas)
        {
        }
    }

    public class FloorItem : Item
    {
        private void Awake()
        {
            cellIdentifier = "Floor";
        }
    }

    public class MessageItem : Item
    {
        //头像
        private Image Avatar;

        //应用背景
        private Image AppGround;

        private Button Cover_Btn;

        //新消息标识
        private Image NewMessage;

        //选中标识
        private Image Selecticon;

        private Text Title;

        private Text Name;

        private Action<MainMessageData> SelectEvent;

        private MainMessageData data;

        private Sprite Avatarsprite;

        private Sprite Coversprite;

        private void Awake()
        {
            NewMessage = transform.Find("Cover/NewMessage").GetComponent<Image>();
            Cover_Btn = transform.Find("Cover").GetComponent<Button>();
            Avatar = transform.Find("AppGround/AvatarMask/Avatar").GetComponent<Image>();
            Selecticon = transform.Find("Cover/Select").GetComponent<Image>();
            Name = transform.Find("Name").GetComponent<Text>();
            Title = transform.Find("Title").GetComponent<Text>();
            AppGround = transform.Find("AppGround").GetComponent<Image>();
            cellIdentifier = "MessageItem";
        }

        public override void SetData(Data _data)
        {
            data = _data as MainMessageData;
            Title.text = data.title;
            Name.text = data.nickName;
            ReshAppBackGround();
            ReshSelecticon(data.selectcount);

            if (data.isRead == 0)
            {
                NewMessage.gameObject.SetActive(true);
            }
            else
            {
                NewMessage.gameObject.SetActive(false);
            }

            if (Cover_Btn != null)
            {
                // The scroller reuses cells, so old listeners are removed first. Otherwise each
                // reuse would add another handler, and one tap would run SelectClick several
                // times.
                Cover_Btn.onClick.RemoveAllListeners();
                Cover_Btn.onClick.AddListener(() =>
                    {
                        SelectClick();
                    });
            }

            TMonoSingleton<QCResourceManager>.Instance.SetSprite(data.coverUrl, Cover_Btn.image, false);
            TMonoSingleton<QCResourceManager>.Instance.SetSprite(data.avatar, Avatar, false);

            // When the new entry has no callback, a reused cell keeps the callback from an earlier
            // entry.
            if (data.SelectEvent != null)
            {
                SelectEvent = data.SelectEvent;
            }
        }

        /// <summary>
        /// 更新选中图标
        /// </summary>
        private void ReshSelecticon(int num)
        {
            // An even count shows the normal icon and an odd count shows the selected one,
            // following the rule that odd means chosen.
            if (num % 2 == 0)
            {
                Selecticon.sprite = QCResourceManager.Load<Sprite>("Textrue/xiaoxi_select normal@2x");
            }
            else
            {
                Selecticon.sprite = QCResourceManager.Load<Sprite>("Textrue/xiaoxi_select@2x");
            }
        }

        private void SelectClick()
        {
            // The checks run in order: deleted, exclusive (type 1), more than 4 chosen, then 1
            // chosen. With IdCount 5, tapping an unselected entry (selectcount 2) shows the limit
            // prompt, but tapping a selected one (3) still clears it. With IdCount 1, the only
            // selected entry cannot be cleared.
            if (data.isDeleted == 1)
            {
                QCMessageManager.instance.Dispatch("GlobalPromptMediator", "此消息已删除", string.Empty);
            }
            else if (data.type == 1)
            {
                QCMessageManager.instance.Dispatch("GlobalPromptMediator", "此消息为独享消息", string.Empty);
            }
            else if (SelectMessagePage.IdCount > 4 && data.selectcount % 2 == 0)
            {
                QCMessageManager.instance.Dispatch("GlobalPromptMediator", "所选稿件不能超过5个", string.Empty);
            }
            else if (SelectMessagePage.IdCount == 1 && data.selectcount % 2 == 1)
            {
                QCMessageManager.instance.Dispatch("GlobalPromptMediator", "所选稿件不少于1个", string.Empty);
            }
            else
            {
                // The count's parity holds the state: 0→1 selects and 1→2 clears. SelectEvent then
                // passes the updated entry on.
                data.selectcount++;
                ReshSelecticon(data.selectcount);
                SelectEvent(data);
            }
        }

        /// <summary>
        /// 按应用更新背景
        /// </summary>
        private void ReshAppBackGround()
        {
            // App ids 9, 7 and 6 have their own backgrounds. Any other id leaves the sprite the
            // cell already had.
            switch (data.appid)
            {
                case 9:
                    AppGround.sprite = QCResourceManager.Load<Sprite>("Textrue/button_yuanjiao2px_03");
                    break;
                case 7:
                    AppGround.sprite = QCResourceManager.Load<Sprite>("Textrue/button_yuanjiao2px_04");
                    break;
                case 6:
                    AppGround.sprite = QCResourceManager.Load<Sprite>("Textrue/button_yuanjiao2px_05");
                    break;
                default:
                    break;
            }
        }
    }

    public class OneItem : Item
    {
        private void Awake()
        {
            cellIdentifier = "OneItem";
        }

        /// <summary>
        /// Child i of the row prefab shows entry i, so the prefab needs at least as many children
        /// with an Item as the row has entries.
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
            cellIdentifier = "TwoItem";
        }

        public override void SetData(List<Data> datas)
        {
            for (int i = 0; i < datas.Count; i++)
            {
                transform.GetChild(i).GetComponent<Item>().SetData(datas[i]);
            }
        }
    }

    public class ThreeItem : Item
    {
        private void Awake()
        {
            cellIdentifier = "ThreeItem";
        }

        public override void SetData(List<Data> datas)
        {
            for (int i = 0; i < datas.Count; i++)
            {
                transform.GetChild(i).GetComponent<Item>().SetData(datas[i]);
            }
        }
    }
}
