/*
 * Shapes for address-book friends: a raw contact record with string status, a local QiFriend list
 * that starts empty, and a wrapper that keeps the list passed to it.
 */
using System.Collections.Generic;

//通讯录好友
public class AddressBookFriendDTO
{
    public int appId;
    public string avatar;
    public string nickName;
    public string uid;
    public string userId;
    public string status;
}

public class LocalBackAddressBookFriendVO
{
    public List<QiFriend> qiFriendslist = new List<QiFriend>();
}

public class AddressBookFriendVO
{
    public List<QiFriend> QiFriendslist;
    public AddressBookFriendVO(List<QiFriend> _QiFriendslist)
    {
        QiFriendslist = _QiFriendslist;
    }
}
