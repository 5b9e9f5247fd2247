/*
 * A page of main messages, plus Stores, which copies its list and paging numbers into a
 * LocalMainMessages. MsgType is not carried over.
 */
using System.Collections.Generic;
using UnityEngine;

public class BackMainMessageVO {
    public List<Message> records;
    public int pageNo;
    public int pageSize;
    public int totalCount;
    public int totalPage;
    public string MsgType;
    public LocalMainMessages Stores() {
        LocalMainMessages ret = new LocalMainMessages();
        // Assigns the same list object, not a copy, so adding to or removing from one list changes
        // the other.
        ret.messagelist = records;
        ret.pageNo = pageNo;
        ret.pageSize = pageSize;
        ret.totalCount = totalCount;
        ret.totalPage = totalPage;
        return ret;
    }
}
public class LocalMainMessages {
    public List<Message> messagelist;
    public int pageNo;
    public int pageSize;
    public int totalCount;
    public int totalPage;
}
public class Message {
    public string id;    //uuid
    public string sendrId;
    public int senderAppId;
    public int type;
    public string title;    //标题
    public int periodDays;
    public string expireTime;
    public string chatContent;
    public int isDeleted; //是否被删除; 0-否, 1-是
    public int isRead;    //是否已读 0-未读 1-已读
    public string createTime;
    public string coverUrl;
    public string nickName;
    public string avatar;
    public int isStore;   //是否是QC4D转存0-否,1-是
    public string shareld;
}
