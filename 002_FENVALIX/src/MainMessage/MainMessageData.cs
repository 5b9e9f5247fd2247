/*
 * Defines the records that message list cells receive. Data is an empty base type, so a cell can
 * take any record. MainMessageData holds one message's fields copied from a Message, plus the
 * callbacks a MessageItem invokes on delete, select, collect and long press. FloorData marks a
 * floor row.
 */
using System;

namespace MainMessage
{
    public class Data
    {
        public Data()
        {
        }
    }

    public class MainMessageData : Data
    {
        public string id;
        public string sendrId;
        public int senderAppId;
        public int type;
        public string title;
        public int periodDays;
        public string expireTime;
        public string chatContent;
        public int isDeleted;
        public int isRead;
        public string createTime;
        public string coverUrl;
        public string nickName;
        public string avatar;
        public int isStore;
        public int appid;
        public string shareld;

        /// <summary>
        /// These stay null when the record is built with the two-argument constructor, and
        /// MessageItem then keeps whatever callbacks it held before.
        /// </summary>
        public Action<string> DeleteEvent;
        public Action<MainMessageData> SelectEvent;
        public Action<MainMessageData> CollectEvent;
        public Action<MessageItem> LongPressEvent;

        public MainMessageData(Message message, int _appid, Action<string> _deletevent, Action<MainMessageData> _selectevent, Action<MainMessageData> _collectevent, Action<MessageItem> _longpressevent)
        {
            appid = _appid;
            id = message.id;
            sendrId = message.sendrId;
            senderAppId = message.senderAppId;
            type = message.type;
            title = message.title;
            periodDays = message.periodDays;
            expireTime = message.expireTime;
            chatContent = message.chatContent;
            isDeleted = message.isDeleted;
            isRead = message.isRead;
            createTime = message.createTime;
            coverUrl = message.coverUrl;
            nickName = message.nickName;
            avatar = message.avatar;
            isStore = message.isStore;
            DeleteEvent = _deletevent;
            SelectEvent = _selectevent;
            CollectEvent = _collectevent;
            LongPressEvent = _longpressevent;
        }

        /// <summary>
        /// Sets only id and cover URL, so every numeric field stays 0. A MessageItem bound to this
        /// record shows the unread marker and the uncollected icon, and builds its title from
        /// nickName.
        /// </summary>
        public MainMessageData(string _id, string _url)
        {
            id = _id;
            coverUrl = _url;
        }
    }

    public class FloorData : Data
    {
        public FloorData()
        {
        }
    }
}
