/*
 * Turns address-book friend records into a LocalBackAddressBookFriendVO. Stores builds one
 * QiFriend per record, in record order. It copies the ids, avatar, nickname and add status, and
 * sets the owning-app label from appId.
 */
using System.Collections.Generic;

/// <summary>
/// 通讯录好友回复，Stores 转成 QiFriend 列表（顺序不变）
/// </summary>
public class BackAddressBookFrienVO
{
    public List<AddressBookFriendDTO> records = new List<AddressBookFriendDTO>();

    public LocalBackAddressBookFriendVO Stores()
    {
        LocalBackAddressBookFriendVO ret = new LocalBackAddressBookFriendVO();
        for (int i = 0; i < records.Count; i++)
        {
            QiFriend qf = new QiFriend();
            qf.buddyUserId = records[i].userId;
            qf.id = records[i].uid;
            qf.avatar = records[i].avatar;
            qf.nickName = records[i].nickName;
            qf.StateofAdd = records[i].status;
            // Only appId 6, 7 and 9 set a label; any other value leaves BeLongApp as QiFriend sets
            // it.
            if (records[i].appId == 6)
            {
                qf.BeLongApp = "琦友";
            }
            if (records[i].appId == 7)
            {
                qf.BeLongApp = "琦商";
            }
            if (records[i].appId == 9)
            {
                qf.BeLongApp = "琦房";
            }
            ret.qiFriendslist.Add(qf);
        }
        return ret;
    }
}
