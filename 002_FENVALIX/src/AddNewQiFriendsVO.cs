/*
 * Wraps a friend list handed to the constructor, keeping that same list reference rather than a
 * copy.
 */
using System.Collections.Generic;

public class AddNewQiFriendsVO
{
    public List<QiFriend> qifriendlist;
    public AddNewQiFriendsVO(List<QiFriend> _qiFriends) {
        qifriendlist = _qiFriends;
    }
}
