/*
 * One page of 4D items. The string fields of FourDMessage start as empty strings instead of null,
 * and isShared and roomtype are ints.
 */
using System.Collections.Generic;
using UnityEngine;

public class BackQFourDVO {
    public List<FourDMessage> records;
    public int pageNo;
    public int totalCount;
    public int pageSize;
    public int totalPage;
    public string MsgType;
}

public class FourDMessage {
    public string id = string.Empty;    //uuid
    public string coverUrl = string.Empty;
    public string title = string.Empty;
    public int isShared;
    public int roomtype;
    public string createTime = string.Empty;
}
