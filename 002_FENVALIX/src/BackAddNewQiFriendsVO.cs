/*
 * Converts a pending friend-invitation response into QiFriend entries held in a
 * LocalBackAddNewQiFriendsVO. Each BackAddNewQiFriendsDTO record becomes one QiFriend, in the same
 * order.
 */
using System.Collections.Generic;

public class BackBackAddNewQiFriendsVO
{
    public List<BackAddNewQiFriendsDTO> records = new List<BackAddNewQiFriendsDTO>();

    /// <summary>
    /// Field names do not line up one to one. latestWeek goes to contractTime, inviteUid to id,
    /// inviteUserId to buddyUserId and the record id to tableID. updateTime is not copied. With no
    /// records, the returned list is empty.
    /// </summary>
    public LocalBackAddNewQiFriendsVO Stores()
    {
        LocalBackAddNewQiFriendsVO ret = new LocalBackAddNewQiFriendsVO();
        for (int i = 0; i < records.Count; i++)
        {
            QiFriend qifriend = new QiFriend();
            qifriend.contractTime = records[i].latestWeek;
            qifriend.buddyUserId = records[i].inviteUserId;
            qifriend.id = records[i].inviteUid;
            qifriend.nickName = records[i].inviteNickName;
            qifriend.content = records[i].content;
            qifriend.avatar = records[i].inviteUserAvatar;
            qifriend.tableID = records[i].id;
            // The int status becomes text, for example 1 becomes "1".
            qifriend.StateofAdd = records[i].status.ToString();
            // Only app ids 6, 7 and 9 get a fixed label; any other id leaves BeLongApp as an empty
            // string.
            if (records[i].inviteAppId == 6)
            {
                qifriend.BeLongApp = "琦友";
            }
            if (records[i].inviteAppId == 7)
            {
                qifriend.BeLongApp = "琦商";
            }
            if (records[i].inviteAppId == 9)
            {
                qifriend.BeLongApp = "琦房";
            }

            ret.qifriendlist.Add(qifriend);
        }

        return ret;
    }
}

public class BackAddNewQiFriendsDTO
{
    public string updateTime;
    public string inviteUserId;
    public string inviteUid;
    public int inviteAppId;
    public string inviteNickName;
    public string content;
    public string inviteUserAvatar;
    public int status;
    public string id;
    public int latestWeek;
}
