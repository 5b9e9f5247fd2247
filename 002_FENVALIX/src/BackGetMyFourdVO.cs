/*
 * A list of records shared to the user. Each record carries ids, title, cover URL, period days,
 * expiry and creation time, int read and delete flags, sharer nickname, avatar and app id.
 */
using System.Collections.Generic;

public class BackGetMyFourdVO
{
    public List<MyFourd> records;
}
public class MyFourd
{
    public string userId;
    public int type;
    public string title;
    public int periodDays;
    public string expireTime;
    public int isDeleted;
    public int isRead;
    public string createTime;
    public string shareRecordId;
    public string nickName;
    public string avatar;
    public string coverUrl;
    public string shareId;
    public int userAppId;
}
