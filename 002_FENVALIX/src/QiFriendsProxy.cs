/*
 * Works on the friend list held by AppProxy.instance.backQiFriends itself. Ordering, unread counts
 * and search weights are written onto that list and its QiFriend objects. Init sorts it and pairs
 * it with up to three recent contacts. ScreenQiFriend, ReshListStruct and SearchQiFriend filter,
 * update or rank the same list, and search state lives on each friend.
 */
using System.Collections.Generic;
using PureMVC.Patterns;

/// <summary>
/// 琦友界面数据：整理排序好友列表、按 Tab 筛选、本地搜索、最近联系人和未读消息数
/// </summary>
public class QiFriendsProxy : Proxy
{
    public new const string NAME = "QiFriendsProxy";

    public QiFriendsProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }

    private List<QiFriend> qifriendlist
    {
        // Before the reply, each read builds a new empty list, so changes made to it are not kept;
        // afterwards every read returns the same shared list.
        get
        {
            // Before the first friend list reply there is nothing to show.
            if (AppProxy.instance.backQiFriends == null)
            {
                return new List<QiFriend>();
            }
            return AppProxy.instance.backQiFriends.qifriendlist;
        }
    }

    /// <summary>
    /// 整理排序好友列表，连同最近联系人返回
    /// </summary>
    public QiFriendsVO Init()
    {
        InitShowVo();
        return new QiFriendsVO(qifriendlist, GetNearestcontact());
    }

    /// <summary>
    /// 筛选标Tab筛选；键为中介的点击通知名，未知的键得到空列表
    /// </summary>
    public QiFriendsVO ScreenQiFriend(string belongApp)
    {
        List<QiFriend> qiFriends = new List<QiFriend>();
        switch (belongApp)
        {
            case "QiFriendsMediatorqfriend_click":
                qiFriends = qifriendlist.FindAll((a) => a.BeLongApp.Equals("琦友"));
                break;
            case "QiFriendsMediatorpassengerflow_click":
                qiFriends = qifriendlist.FindAll((a) => a.BeLongApp.Equals("琦商"));
                break;
            case "QiFriendsMediatorqhome_click":
                qiFriends = qifriendlist.FindAll((a) => a.BeLongApp.Equals("琦房"));
                break;
            case "QiFriendsMediatorall_click":
                // Returns the shared list itself, not a copy, so the QiFriendsVO sees any later
                // reordering done by InitShowVo.
                qiFriends = qifriendlist;
                break;
        }
        return new QiFriendsVO(qiFriends, GetNearestcontact());
    }

    /// <summary>
    /// 按琦号取好友，找不到时为 null
    /// </summary>
    public QiFriend GetQiFriend(string id)
    {
        return qifriendlist.Find(a => a.id.Equals(id));
    }

    /// <summary>
    /// 按未读消息数刷新好友（键为好友的 buddyUserId）；还没有好友列表时返回 null
    /// </summary>
    public QiFriendsVO ReshListStruct()
    {
        if (AppProxy.instance.backQiFriends == null)
        {
            return null;
        }
        Dictionary<string, int> unread = AppProxy.instance.GetUnreadCountDic;
        for (int i = 0; i < qifriendlist.Count; i++)
        {
            int count;
            // Friends missing from the dictionary are reset to 0. For example, unread {"u1": 3}
            // sets u1 to 3 and every other friend to 0.
            qifriendlist[i].messagecount = unread.TryGetValue(qifriendlist[i].buddyUserId, out count) ? count : 0;
        }
        return new QiFriendsVO(qifriendlist, GetNearestcontact());
    }

    /// <summary>
    /// Ranks friends by matching each search character against a friend's KeyAry, as the other
    /// friend pickers do; only friends tied at the top score are returned.
    /// </summary>
    public List<QiFriend> SearchQiFriend(string retrieve)
    {
        // Matching overwrites KeyAry entries and raises weights, so both must be restored before
        // each search.
        RestAllQiFriend();
        List<string> keys = new List<string>();
        for (int i = 0; i < retrieve.Length; i++)
        {
            keys.Add(retrieve[i].ToString().ToUpper());
        }

        List<QiFriend> qiFriends = new List<QiFriend>();
        for (int i = 0; i < keys.Count; i++)
        {
            for (int j = 0; j < qifriendlist.Count; j++)
            {
                bool isfound = false;
                for (int k = 0; k < qifriendlist[j].KeyAry.Count; k++)
                {
                    if (keys[i].Equals(qifriendlist[j].KeyAry[k]) && !isfound)
                    {
                        isfound = true;
                        qifriendlist[j].CurrentWeight++;
                        // A consumed entry can't match again, so a repeated search character
                        // scores twice only if the friend has a second matching entry.
                        qifriendlist[j].KeyAry[k] = "??";
                        if (!qiFriends.Contains(qifriendlist[j]))
                        {
                            qiFriends.Add(qifriendlist[j]);
                        }
                        // Adds 0.1 when the previous search character is just before this match in
                        // KeyOrinal. For "AB", a friend with keys A,B scores 1, then 1+1+0.1 =
                        // 2.1. A friend with B,X scores 1 and is dropped, since only the top
                        // weight is returned.
                        if (i > 0 && k > 0 && keys[i - 1].Equals(qifriendlist[j].KeyOrinal[k - 1]))
                        {
                            qifriendlist[j].CurrentWeight += 0.1f;
                        }
                    }
                }
            }
        }

        if (qiFriends.Count > 0)
        {
            List<QiFriend> qiFriendstemp = new List<QiFriend>();
            // List.Sort is not stable, so friends tied at the top come back in no fixed order.
            qiFriends.Sort((a, b) => b.CurrentWeight.CompareTo(a.CurrentWeight));
            float currentweight = qiFriends[0].CurrentWeight;
            for (int i = 0; i < qiFriends.Count; i++)
            {
                if (qiFriends[i].CurrentWeight == currentweight)
                {
                    qiFriendstemp.Add(qiFriends[i]);
                }
            }
            return qiFriendstemp;
        }
        // An empty search string yields no keys and also ends here with an empty list.
        DebugConsole.Log("未搜索到");
        return qiFriends;
    }

    /// <summary>
    /// 最近联系人：PlayerPrefs "Nearestcontact1..3" 保存的琦号对应的好友
    /// </summary>
    private List<QiFriend> GetNearestcontact()
    {
        List<QiFriend> nearest = new List<QiFriend>();
        // Reads slots 1 to 3 in order and skips empty slots and ids with no matching friend, so 0
        // to 3 friends result.
        for (int i = 1; i <= 3; i++)
        {
            string id = PlayerPrefsManager.GetString("Nearestcontact" + i);
            if (string.IsNullOrEmpty(id))
            {
                continue;
            }
            QiFriend qiFriend = GetQiFriend(id);
            if (qiFriend != null)
            {
                nearest.Add(qiFriend);
            }
        }
        return nearest;
    }

    /// <summary>
    /// Initials first (by letter), then names that are numbers, then the rest; the shared list is
    /// refilled in place so other holders see the new order.
    /// </summary>
    private void InitShowVo()
    {
        List<QiFriend> RuleWords = new List<QiFriend>();
        List<QiFriend> RuleNums = new List<QiFriend>();
        List<QiFriend> RuleNoAngS = new List<QiFriend>();

        for (int i = 0; i < qifriendlist.Count; i++)
        {
            qifriendlist[i].Init();
            if (!qifriendlist[i].InitialsWord.Equals("?"))
            {
                RuleWords.Add(qifriendlist[i]);
            }
            else if (!qifriendlist[i].InitNum.Equals("?"))
            {
                RuleNums.Add(qifriendlist[i]);
            }
            else
            {
                // A friend whose InitialsWord and InitNum are both "?" goes last, in its original
                // relative order.
                RuleNoAngS.Add(qifriendlist[i]);
            }
        }
        RuleWords.Sort((a, b) => a.initialsindex.CompareTo(b.initialsindex));
        RuleNums.Sort((a, b) => a.nameToNum.CompareTo(b.nameToNum));

        // The three groups already hold every friend, so clearing the shared list here loses
        // nothing; clearing before grouping would empty it.
        List<QiFriend> list = qifriendlist;
        list.Clear();
        list.AddRange(RuleWords);
        list.AddRange(RuleNums);
        list.AddRange(RuleNoAngS);
    }

    private void RestAllQiFriend()
    {
        for (int i = 0; i < qifriendlist.Count; i++)
        {
            qifriendlist[i].RestKeyAryAndWeight();
        }
    }
}
