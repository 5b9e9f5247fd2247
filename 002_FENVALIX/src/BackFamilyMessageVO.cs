/*
 * One page of family messages. Each Family record holds sender, title, content, code, int read
 * flag, sender nickname and avatar, extra system data as a string, and creation time.
 */
using System.Collections.Generic;
using UnityEngine;

public class BackFamilyMessageVO
{
    public List<Family> records;
    public int pageNo;
    public int pageSize;
    public int totalCount;
    public int totalPage;
}
public class Family
{
    public string senderId;
    public string title;
    public string content;
    public string code;
    public int isRead;
    public string nickName;
    public string avatar;
    public string sysMsgData;
    public string createTime;
}
