/*
 * Holds a single message detail. Here records is one FourDMess, not a list, carrying sender and
 * receiver ids and app ids, share and house ids, house file and picture URLs, and int read and
 * delete flags.
 */
using UnityEngine;

public class Back4DMessageDetailsVO
{
    public FourDMess records;
}

public class FourDMess
{
    public string avatar;
    public string chatContent;
    public string createTime;
    public string expireTime;
    public string houseFileUrl;
    public string houseId;
    public string housePicUrl;
    public string id;
    public int isDeleted;
    public int isRead;
    public string isStore;
    public string nickName;
    public int periodDays;
    public int receiverAppId;
    public string receiveId;
    public int senderAppId;
    public string senderId;
    public string shareId;
    public string title;
    public int type;
}
