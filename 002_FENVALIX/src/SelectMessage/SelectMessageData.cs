/*
 * Defines the entries behind the message selection list. Data is an empty base type.
 * MainMessageData copies a server Message field by field and carries the page's select callback.
 * FloorData is a second, empty entry type.
 */
using System;

namespace SelectMessage
{
    public class Data
    {
    }

    /// <summary>
    /// 可选择的消息数据
    /// </summary>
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

        public string shareld;

        //点击次数，奇数为选中
        public int selectcount;

        /// <summary>
        /// Set from the constructor argument rather than from message.senderAppId. MessageItem
        /// picks its background from this value.
        /// </summary>
        public int appid;

        public Action<MainMessageData> SelectEvent;

        /// <summary>
        /// shareld is left unset and selectcount stays at 0, which is even, so every new entry
        /// starts unselected.
        /// </summary>
        public MainMessageData(Message message, int _appid, Action<MainMessageData> _selectevent)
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
            SelectEvent = _selectevent;
        }
    }

    public class FloorData : Data
    {
    }
}
