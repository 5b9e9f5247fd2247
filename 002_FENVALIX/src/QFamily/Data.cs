/*
 * Holds the row data for the family message list. Data is an empty base so one list can hold
 * several row kinds, and SysTemMessageData copies a received Family message into row fields.
 */
namespace QFamily
{
    public class Data
    {

    }

    public class RecommendData : Data
    {
        
    }

    public class SysTemMessageData : Data
    {
        public string senderId;
        public string title;
        public string content;
        public string code;
        public int isRead;
        public string nickName;
        public string avatar;
        public string creatTime;
        public string sysMsgData;

        /// <summary>
        /// Copies each field one to one; the source's createTime lands in creatTime.
        /// </summary>
        public SysTemMessageData(Family message)
        {
            senderId = message.senderId;
            title = message.title;
            content = message.content;
            code = message.code;
            isRead = message.isRead;
            nickName = message.nickName;
            avatar = message.avatar;
            creatTime = message.createTime;
            sysMsgData = message.sysMsgData;
        }
    }


    
}
