/*
 * Keeps the friend record last stored by QFriendDataCommand and finds a friend by id in AppProxy's
 * friend list, returning null when no id matches.
 */
using UnityEngine;
using PureMVC.Patterns;

public class QFriendDataProxy : Proxy
{
    public new const string NAME = "QFriendDataProxy";

    public BackQiFriendDataVO vo;

    public QFriendDataProxy(string NAME = "", object data = null)
        : base(NAME, data)
    {

    }

    public QiFriend GetQiFriend(string id)
    {
        QiFriend info = AppProxy.instance.backQiFriends.qifriendlist.Find((a) => { return a.id.Equals(id); });
        return info;
    }
}
