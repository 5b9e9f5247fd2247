/*
 * Keeps chat bubbles in a simple object pool. Start pre-builds twenty left, right and time items
 * under a parking parent. Each new bubble or time label takes the first pooled item of its type,
 * or a fresh instance, and moves it under the scroll content. Items in use stay in a second list
 * until RecycleItem returns them, destroying those past a cap of one hundred. The view scrolls to
 * the bottom after each new item, and helper methods format dates and convert millisecond
 * timestamps to local DateTime values.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

namespace EmojiText.Gartavo
{
    /// <summary>
    /// 对象池优化方案
    /// </summary>
    public class ChatItemManager : MonoBehaviour
    {
        [SerializeField]
        GameObject itemLeft;
        [SerializeField]
        GameObject itemRight;
        [SerializeField]
        GameObject itemTime;
        [SerializeField]
        ScrollRect scrollView;

        [SerializeField]
        Transform itemPoolParent;
        [SerializeField]
        RectTransform itemParent;

        //保留的item数量
        int objectCount = 20;
        //最大对象池内存储的item数量
        int maxObjectCount = 100;

        /// <summary>
        /// Items parked under itemPoolParent, waiting for reuse.
        /// </summary>
        List<ChatItem> itemPoolList;

        /// <summary>
        /// Items handed out and still under itemParent; FastRecycleItem moves them back to the
        /// pool.
        /// </summary>
        List<ChatItem> itemRecyclePoolList;

        float timer = 0.0f;
        float totalTime = 60.0f;

        DateTime lastTime = new DateTime(1970, 1, 1);
        DateTime standard = new DateTime(1970, 1, 1);

        List<string> _allChatDatas = new List<string>();

        public bool isSendMessage = false;
        /// <summary>
        /// Puts both reference times back to their initial 1970-01-01 value.
        /// </summary>
        public void RestTimeData()
        {
            lastTime = new DateTime(1970, 1, 1);
            standard = new DateTime(1970, 1, 1);
        }

        void Start()
        {
            InitSimpleItemPool(objectCount);
        }

        /// <summary>
        /// 创建聊天气泡
        /// </summary>
        /// <param name="msgVO"></param>
        public void CreatChatBubbleItem(BackNimMessageVO msgVO)
        {
            string msgType = msgVO.msgType;
            string msgDirection = msgVO.msgDirection;

            // Any direction other than MsgLeft or MsgRight leaves NOTHING. GetChatItem creates no
            // object for NOTHING, so the lookup throws and the error is rethrown here.
            ChatItemType currentItemType = ChatItemType.NOTHING;
            if (msgDirection.Equals("MsgLeft"))
            {
                currentItemType = ChatItemType.ITEM_LEFT;
            }
            else if (msgDirection.Equals("MsgRight"))
            {
                currentItemType = ChatItemType.ITEM_RIGHT;
            }
       
            ChatItem item = null;
            try
            {
                item = GetSimpleItemPool(currentItemType);
                    
            }
            catch
            {
                throw new Exception("GetSimpleItemPool 返回值为空！");
            }

            // SetParent makes the item the last child, so it lands below the existing bubbles.
            item.transform.SetParent(itemParent);

            if (msgType.Equals("text"))
            {
                item.Text = msgVO.msgContent;
            }
            else if (msgType.Equals("4D"))
            {

            }
            else if (msgType.Equals("image"))
            {

            }
            StartCoroutine(OnRefreshScrollView());
        }

        /// <summary>
        /// 创建聊天时间段item
        /// </summary>
        /// <param name="time"></param>
        public void CreatChatTimeItem(string time)
        {
            ChatItem item = null;
            try
            {
                item = GetSimpleItemPool(ChatItemType.ITEM_TIME);
            }
            catch
            {
                throw new Exception("GetSimpleItemPool 返回值为空！");
            }

            item.TimeText = time;
            item.transform.SetParent(itemParent);

            StartCoroutine(OnRefreshScrollView());
        }
        /// <summary>
        /// 初始化Item Object Pool
        /// </summary>
        /// <param name="count"></param>
        private void InitSimpleItemPool(int count)
        {
            itemPoolList = new List<ChatItem>();
            itemRecyclePoolList = new List<ChatItem>();
            int index = 0;
            // Even indexes make left items, odd multiples of 3 make time items, and the rest make
            // right items. For twenty items that is ten left (0 to 18), three time (3, 9, 15) and
            // seven right.
            for (int i = 0; i < count; i++)
            {
                if(index % 2 == 0)
                {
                    itemPoolList.Add(GetChatItem(ChatItemType.ITEM_LEFT, itemPoolParent)?.GetComponent<ChatItem>());
                }
                else if(index % 3 == 0)
                {
                    itemPoolList.Add(GetChatItem(ChatItemType.ITEM_TIME, itemPoolParent)?.GetComponent<ChatItem>());
                }
                else
                {
                    itemPoolList.Add(GetChatItem(ChatItemType.ITEM_RIGHT, itemPoolParent)?.GetComponent<ChatItem>());
                }
                index ++;
            }
        }

        /// <summary>
        /// 从Object Pool中获取对象
        /// </summary>
        /// <returns></returns>
        private ChatItem GetSimpleItemPool(ChatItemType type)
        {
            ChatItem returnItem = null;
            // Takes the first pooled item of the requested type and moves it to the in-use list.
            // The break right after RemoveAt means the shifted indexes are never revisited.
            for (int i = 0; i < itemPoolList.Count; i++)
            {
                if(itemPoolList[i].GetItemType == type)
                {
                    returnItem = itemPoolList[i];
                    itemRecyclePoolList.Add(returnItem);

                    itemPoolList.RemoveAt(i);
                    break;
                }
            }

            // With no pooled match, a new item is built directly under itemParent, so the pool
            // only grows through recycling.
            if (returnItem == null)
            {
                try
                {
                    returnItem = GetChatItem(type, itemParent)?.GetComponent<ChatItem>();
                }
                catch
                {
                    throw new Exception("chatItem is null!");
                }
                itemRecyclePoolList.Add(returnItem);
            }

            return returnItem;
        }

        /// <summary>
        /// 对象回收至对象池
        /// </summary>
        public void RecycleItem()
        {
            StartCoroutine(FastRecycleItem());
        }

        IEnumerator FastRecycleItem()
        {
            // StartCoroutine runs this body up to the first yield immediately, so the lists are
            // already updated when RecycleItem returns.
            int recycleListCount = itemRecyclePoolList.Count;

            if (recycleListCount > 0)
            {
                //超出对象池上线，则销毁一部分
                if (recycleListCount > maxObjectCount)
                {
                    for (int i = 0; i < maxObjectCount; i++)
                    {
                        itemRecyclePoolList[i].transform.SetParent(itemPoolParent);
                        itemPoolList.Add(itemRecyclePoolList[i]);
                    }
                    DestoryItem();
                }
                else
                {
                    for (int i = 0; i < recycleListCount; i++)
                    {
                        itemRecyclePoolList[i].transform.SetParent(itemPoolParent);
                        itemPoolList.Add(itemRecyclePoolList[i]);
                    }
                }
                itemRecyclePoolList.Clear();
            }
            yield return null;
        }

        /// <summary>
        /// 销毁多余对象
        /// </summary>
        public void DestoryItem()
        {
            // GetComponentsInChildren skips inactive objects by default, so only active items
            // under itemParent are destroyed. Neither list is updated here.
            ChatItem[] items = itemParent.GetComponentsInChildren<ChatItem>();
            for (int i = 0; i < items.Length; i++)
            {
                Destroy(items[i].gameObject);
            }
        }

        IEnumerator OnRefreshScrollView() {
            // After 0.2 s the normalized position is set to 0, which is the bottom of a
            // ScrollRect, so the newest item is in view.
            yield return new WaitForSeconds(0.2f);
            scrollView.verticalNormalizedPosition = 0;
        }

        private void TimeDataCompare(DateTime t1,DateTime t2)
        {
            
        }

        GameObject GetChatItem(ChatItemType itemType, Transform parent)
        {
            GameObject item = null;
            switch (itemType)
            {
                case ChatItemType.ITEM_LEFT:
                    item = Instantiate(itemLeft);
                    break;
                case ChatItemType.ITEM_RIGHT:
                    item = Instantiate(itemRight);
                    break;
                case ChatItemType.ITEM_TIME:
                    item = Instantiate(itemTime);
                    break;
            }
            // An itemType outside the three cases leaves item null, and this line throws.
            item.transform.SetParent(parent);
            item.SetActive(true);
            return item;
        }

        private string GetMonthDayHourMinute(DateTime dataTime)
        {
            string data = dataTime.ToString("MM-dd HH:mm");
            return data;
        }

        private string GetHourMinute(DateTime dataTime)
        {
            string data = dataTime.ToString("HH:mm");
            return data;
        }

        private string GetChatStartDate(DateTime dataTime)
        {
            string data = string.Empty;
            // Yesterday is checked first, then today. A message at 09:05 yesterday gets the
            // yesterday prefix before 09:05, a message today shows 09:05, and older dates add
            // year, month and day.
            if(DateTime.Now.AddDays(-1).Date == dataTime.Date)
            {
                data = dataTime.ToString("昨天 HH:mm");
            }
            else if(DateTime.Now.Date == dataTime.Date)
            {
                data = dataTime.ToString("HH:mm");
            }
            else
            {
                data = dataTime.ToString("yyyy年MM月dd日 HH:mm");
            }
            return data;
        }

        private DateTime ConvertStringToDateTime(string timeStamp)
        {
            // The 1970-01-01 start is converted to local time through the current time zone.
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending four zeros multiplies milliseconds by 10,000 into 100-nanosecond ticks, so
            // "1500" becomes 15,000,000 ticks, 1.5 s after the start. A non-numeric string throws
            // FormatException.
            long lTime = long.Parse(timeStamp + "0000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dtStart.Add(toNow);
        }
    }
}
