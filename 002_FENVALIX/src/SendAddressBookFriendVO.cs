/*
 * Carries phone number strings in a list that starts empty, so items can be added directly.
 */
using System.Collections.Generic;

/// <summary>
/// 通讯录匹配好友
/// </summary>
public class SendAddressBookFriendVO
{
    public List<string> phoneList = new List<string>();
}
