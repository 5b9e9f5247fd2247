/*
 * A recyclable list cell that shows one QFourData record: a room-type title, a creation time and a
 * cover image loaded through QCResourceManager. SetData rebinds the UI and copies the callbacks
 * carried by the record. A tap on the avatar raises the select callback with the record. A long
 * press shows the cell's delete mask and raises the long-press callback with the cell itself, and
 * a tap on that mask raises the delete callback with the record id.
 */
using DG.Tweening;
using RALNOZA.Core.Manager.Resource;
using System;
using UnityEngine;
using UnityEngine.UI;


namespace QFourD
{
    public class QCItem :Item
    {


        LongPressOrClick Avatar_LongPress;
        Image Avatar_Image;
        Text Title;
        Text Time;
        Button Mask_Btn;


        Action<QCItem> LongPressEvent;
        Action<QFourData> SelectEvent;
        Action<string> DeleteEvent;

        QFourData data;
        Sprite sprite;

        private void Awake()
        {
            Avatar_LongPress = transform.Find("Avatar").GetComponent<LongPressOrClick>();
            Avatar_Image = transform.Find("Avatar").GetComponent<Image>();
            Title = transform.Find("Title").GetComponent<Text>();
            Time = transform.Find("Time").GetComponent<Text>();
            Mask_Btn = transform.Find("Mask").GetComponent<Button>();

            // EnhancedScroller pools recycled views by cellIdentifier, so each cell type sets its
            // own.
            cellIdentifier = "QCItem";
        }

        /// <summary>
        /// SetData runs again whenever a recycled cell is rebound, so old listeners are removed
        /// before new ones are added; each handler reads the current data field.
        /// </summary>
        public override void SetData(Data _data)
        {
            data = _data as QFourData;
            // A room code with no case gives an empty name, so the title then shows only the fixed
            // prefix.
            string rooms = ConverRoom(data.roomType);
            Title.text = string.Format("我家|{0}", rooms);
            Time.text = data.createTime;
            QCResourceManager.Instance.SetSprite(data.coverUrl, Avatar_Image, false);
            if (Mask_Btn != null)
            {
                // A recycled cell may still show the mask from an earlier long press, so the mask
                // is hidden on each bind.
                Mask_Btn.gameObject.SetActive(false);
            }
     
            if(Mask_Btn != null)
             {
                Mask_Btn.onClick.RemoveAllListeners();
                Mask_Btn.onClick.AddListener(()=> 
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
                Avatar_LongPress.onLongPress.AddListener(() =>
                {
                    Long_Press();
                });
            }

            // A callback is replaced only when the record carries one; a null callback on the
            // record leaves the one set by an earlier record.
            if (data.SelectEvent != null)
            {
                SelectEvent = data.SelectEvent;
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

        /// <summary>
        /// Called with true by Long_Press, and with false by the page when its mask is tapped.
        /// </summary>
        public void SetActiveMaskUI(bool state)
        {
            Mask_Btn.gameObject.SetActive(state);
        }

        void SelectClick()
        {
            SelectEvent(data);
        }

        void DeleteClick()
        {
            DeleteEvent(data.id);
        }

        void Long_Press()
        {
             // Shows this cell's mask, then passes the cell up so the page can store it and later
             // hide the mask through SetActiveMaskUI(false).
             SetActiveMaskUI(true);
             LongPressEvent(this);
        }

        /// <summary>
        /// Maps the numeric room type to a display name: codes 1 to 5 each give a fixed name, while
        /// 99 and any other value give an empty string.
        /// </summary>
        string ConverRoom(int type)
        {
            DebugConsole.Log(type);
            string name = string.Empty;
            switch (type)
            {
                case 1:
                    name = "卧室";
                    break;
                case 2:
                    name = "洗手间";
                    break;
                case 3:
                    name = "客厅";
                    break;
                case 4:
                    name = "阳台";
                    break;
                case 5:
                    name = "厨房";
                    break;
                case 99:
                    name = string.Empty;
                    break;
            }
            return name;
        }
    }

}
