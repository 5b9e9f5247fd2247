/*
 * Target of BackBackAddNewQiFriendsVO.Stores. Its list starts empty and is filled there.
 */
using System.Collections.Generic;

public class LocalBackAddNewQiFriendsVO
{
    public const string NAME = "BackAddNewQiFriendsVO";
    public List<QiFriend> qifriendlist = new List<QiFriend>();
}
