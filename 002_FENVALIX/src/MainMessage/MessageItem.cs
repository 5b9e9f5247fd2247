/*
 * Binds one message record to a list cell and turns taps on it into callbacks. SetData fills the
 * title, name, avatar, cover, collected icon, app background and unread marker. It also registers
 * the listeners again and copies the record's callbacks. A cover tap opens the message, the
 * collect button toggles the stored flag, a long press shows a mask button and a tap on that mask
 * deletes. Opening and collecting are refused with a prompt when the message is deleted or past
 * expireTime.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;

namespace MainMessage
{
    public class MessageItem : Item
    {
        private Image Avatar;
        private Sprite sprite;
        private Image Cover;
        private Image Collect;
        private Image NewMessage;
        private Image AppGround;
        private LongPressOrClick Cover_LongPress;
        private Text Title;
        private Text Name;
        private Button Collect_Btn;
        private Button Mask_Btn;
        private Action<MainMessageData> CollectEvent;
        private Action<MainMessageData> SelectEvent;
        private Action<string> DeleteEvent;
        private Action<MessageItem> LongPressEvent;
        private MainMessageData data;

        public MessageItem()
        {
        }

        private void Awake()
        {
            Cover_LongPress = transform.Find("Cover").GetComponent<LongPressOrClick>();
            NewMessage = transform.Find("Cover/NewMessage").GetComponent<Image>();
            Cover = transform.Find("Cover").GetComponent<Image>();
            AppGround = transform.Find("AppGround").GetComponent<Image>();
            Collect_Btn = transform.Find("Cover/Collect").GetComponent<Button>();
            Collect = transform.Find("Cover/Collect/Collect").GetComponent<Image>();
            Avatar = transform.Find("AppGround/AvatarMask/Avatar").GetComponent<Image>();
            // Keeps the prefab's avatar so that a record without one can restore it after the cell
            // has shown another avatar.
            sprite = Avatar.sprite;
            Name = transform.Find("Name").GetComponent<Text>();
            Title = transform.Find("Title").GetComponent<Text>();
            Mask_Btn = transform.Find("Mask").GetComponent<Button>();
            cellIdentifier = "MessageItem";
        }

        public override void SetData(Data _data)
        {
            // The record must be a MainMessageData. Any other Data makes the cast null, and the
            // next line then throws.
            data = _data as MainMessageData;
            if (string.IsNullOrEmpty(data.title))
            {
                Title.text = string.Format("{0}的房子", data.nickName);
            }
            else
            {
                Title.text = data.title;
            }
            Name.text = data.nickName;
            ReshCollectUI(data.isStore);
            ReshAppBackGround();
            // The unread marker shows only when isRead is 0.
            NewMessage.gameObject.SetActive(data.isRead == 0);

            if (!string.IsNullOrEmpty(data.avatar))
            {
                TMonoSingleton<QCResourceManager>.Instance.SetSprite(data.avatar, Avatar, false);
            }
            else
            {
                Avatar.sprite = sprite;
            }
            if (!string.IsNullOrEmpty(data.coverUrl))
            {
                TMonoSingleton<QCResourceManager>.Instance.SetSprite(data.coverUrl, Cover, false);
            }

            if (Collect_Btn != null)
            {
                // A recycled cell is bound again: its old listener is removed first, so a click
                // fires once.
                Collect_Btn.onClick.RemoveListener(CollectClick);
                Collect_Btn.onClick.AddListener(CollectClick);
            }
            if (Mask_Btn != null)
            {
                // Each bind hides the delete mask, so a mask shown by a long press does not carry
                // over to the next record.
                Mask_Btn.gameObject.SetActive(false);
                Mask_Btn.onClick.RemoveListener(DeleteClick);
                Mask_Btn.onClick.AddListener(DeleteClick);
            }
            if (Cover_LongPress != null)
            {
                Cover_LongPress.onClick.RemoveListener(SelectClick);
                Cover_LongPress.onClick.AddListener(SelectClick);
                Cover_LongPress.onLongPress.RemoveListener(LongPress);
                Cover_LongPress.onLongPress.AddListener(LongPress);
            }

            // A callback is replaced only when the record supplies one. A null callback leaves the
            // one from an earlier bind in place.
            if (data.SelectEvent != null)
            {
                SelectEvent = data.SelectEvent;
            }
            if (data.CollectEvent != null)
            {
                CollectEvent = data.CollectEvent;
            }
            if (data.DeleteEvent != null)
            {
                DeleteEvent = data.DeleteEvent;
            }
            if (data.LongPressEvent != null)
            {
                LongPressEvent = data.LongPressEvent;
            }
        }

        private void ReshCollectUI(int num)
        {
            // Only odd values count as collected. 1 picks the selected icon, while 0, 2 and -1
            // pick the normal one, since -1 % 2 is -1 in C#.
            if (num % 2 == 1)
            {
                Collect.sprite = QCResourceManager.Load<Sprite>("Textrue/shoucang_selected@2x");
            }
            else
            {
                Collect.sprite = QCResourceManager.Load<Sprite>("Textrue/shoucang_normol@2x");
            }
        }

        private void ReshAppBackGround()
        {
            // 9, 7 and 6 are the appId values MainMessageProxy sets for its three tabs. Any other
            // value leaves the sprite that an earlier record set.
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
            }
        }

        public void SetActiveMaskUI(bool state)
        {
            Mask_Btn.gameObject.SetActive(state);
        }

        private void CollectClick()
        {
            DebugConsole.Log(data.isDeleted == 1);
            if (data.isDeleted == 1)
            {
                QCMessageManager.instance.Dispatch("GlobalPromptCommand", "此消息已删除,无法收藏", "GlobalPromptMediator");
                return;
            }
            // DateTime.Parse throws when expireTime is null or is not date text, and a message
            // that expires at exactly the current moment still counts as valid.
            DateTime expire = DateTime.Parse(data.expireTime);
            if (DateTime.Now > expire)
            {
                QCMessageManager.instance.Dispatch("GlobalPromptCommand", "此消息失效,无法收藏", "GlobalPromptMediator");
                return;
            }
            // Toggles the flag: 0 becomes 1, 1 becomes 0, and 2 becomes 3 and then 1. CollectEvent
            // must have been set by a bind.
            data.isStore++;
            data.isStore %= 2;
            ReshCollectUI(data.isStore);
            CollectEvent(data);
        }

        private void SelectClick()
        {
            if (data.isDeleted == 1)
            {
                QCMessageManager.instance.Dispatch("GlobalPromptCommand", "此消息已删除,无法查看", "GlobalPromptMediator");
                return;
            }
            DateTime expire = DateTime.Parse(data.expireTime);
            if (DateTime.Now > expire)
            {
                QCMessageManager.instance.Dispatch("GlobalPromptCommand", "此消息失效,无法查看", "GlobalPromptMediator");
                return;
            }
            SelectEvent(data);
        }

        private void DeleteClick()
        {
            SetActiveMaskUI(false);
            DebugConsole.Log(data.id);
            DeleteEvent(data.id);
        }

        /// <summary>
        /// Passes the cell itself to LongPressEvent, so the receiver can hide this mask later
        /// through SetActiveMaskUI.
        /// </summary>
        private void LongPress()
        {
            SetActiveMaskUI(true);
            LongPressEvent(this);
        }
    }
}
