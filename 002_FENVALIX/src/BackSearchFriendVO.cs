/*
 * Converts user-search results into QiFriend entries. Stores maps each SearchFriendDTO to a
 * QiFriend in LocalSearchFriendVO.ResultList, which starts empty.
 */
using System.Collections.Generic;
using UnityEngine;

//搜索好友
public class LocalSearchFriendVO {
    public List<QiFriend> ResultList = new List<QiFriend>();
}
public class BackSearchFriendVO {
    public List<SearchFriendDTO> records = new List<SearchFriendDTO>();

    /// <summary>
    /// Copies userId into buddyUserId, uid into id, and the string status into StateofAdd. Results
    /// keep their order and Init is not called. No records gives an empty result list.
    /// </summary>
    public LocalSearchFriendVO Stores() {
        LocalSearchFriendVO ret = new LocalSearchFriendVO();
        for (int i = 0; i < records.Count; i++) {
            QiFriend qf = new QiFriend();
            qf.buddyUserId = records[i].userId;
            qf.id = records[i].uid;
            qf.avatar = records[i].avatar;
            qf.nickName = records[i].nickName;
            qf.StateofAdd = records[i].status;
            // Only app ids 6, 7 and 9 get a label; any other id leaves BeLongApp empty.
            if (records[i].appId == 6) {
                qf.BeLongApp = "琦友";
            }
            if (records[i].appId == 7) {
                qf.BeLongApp = "琦商";
            }
            if (records[i].appId == 9) {
                qf.BeLongApp = "琦房";
            }
            ret.ResultList.Add(qf);
        }

        return ret;
    }
}

public class SearchFriendDTO {
    public string userId;
    public string uid;
    public string avatar;       //头像
    public int appId;
    public string nickName;    //昵称
    public string status;
}
