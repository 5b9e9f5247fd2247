/*
 * Holds the share payload and works on the friend list owned by AppProxy.instance.backQiFriends:
 * InitShowVo reorders that list in place, ScreenQiFriend filters it per tab, SearchQiFriend scores
 * and ranks it, and SetID makes a chosen friend the single receiver in data. GetOverPageData must
 * run before SetID, since it is the only place shown that creates data. The list, the friends'
 * weights and their key arrays live on objects held outside this proxy, so these methods change
 * state beyond it.
 */
using RALNOZA.Core.Manager;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using PureMVC.Patterns;
using RALNOZA.Core.Manager.Resource;
// 分享给好友的数据代理，用于处理网络数据 和 数据变更处理;
public class ShareToSelectFriendProxy : Proxy
{
    public new const string NAME = "ShareToSelectFriendProxy";
    //数据;
    public HouseAndReciveData data;
    /// <summary>
    /// The data argument goes to the base Proxy, not to the data field.
    /// </summary>
    public ShareToSelectFriendProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }
    //由分享漂流瓶传来到选择好友页面 共享的数据;
    public void GetOverPageData(HouseAndReciveData _data)
    {
        // Only houseShareList and title are copied in; receiverList is left for SetID.
        if (data == null)
            data = new HouseAndReciveData();
        data.houseShareList = _data.houseShareList;
        data.title = _data.title;
    }
    //设置接收者ID;
    public void SetID(string id)
    {
        // A new list replaces any earlier one, so only the latest chosen friend remains a
        // receiver.
        data.receiverList = new List<User>();
        var temp=GetQiFriend(id);
        User user = new User();
        user.chatContent = string.Empty;
        user.receiverId = temp.buddyUserId;
        // Each of the three BeLongApp labels maps to receiverAppId 6, 7 or 9; any other label
        // leaves receiverAppId unassigned here.
        if (temp.BeLongApp.Equals("琦友"))
            user.receiverAppId = 6;
        if (temp.BeLongApp.Equals("琦商"))
            user.receiverAppId = 7;
        if (temp.BeLongApp.Equals("琦房"))
            user.receiverAppId = 9;
        data.receiverList.Add(user);
    }

    //初始化好友列表;
    public List<QiFriend> Init()
    {
        // Returns the same list object that InitShowVo just reordered, not a copy.
        InitShowVo();
        return AppProxy.instance.backQiFriends.qifriendlist;
    }

    //搜索中;
    public List<QiFriend> SearchQiFriend(string retrieve)
    {
        // Every friend is reset first, because the matching below overwrites KeyAry entries and
        // raises CurrentWeight.
        RestAllQiFriend();
        List<string> StrList = new List<string>();
        // The query is split into one-character strings and each is matched separately.
        for (int i = 0; i < retrieve.Length; i++)
        {
            StrList.Add(retrieve[i].ToString());
        }
        List<QiFriend> SearchList = new List<QiFriend>();
        for (int i = 0; i < StrList.Count; i++)
        {
            for (int j = 0; j < AppProxy.instance.backQiFriends.qifriendlist.Count; j++)
            {
                bool Flag = false;
                // Each query character matches at most one key per friend, the first equal one;
                // that key becomes "??" so a repeated character must match a different key.
                for (int k = 0; k < AppProxy.instance.backQiFriends.qifriendlist[j].KeyAry.Count; k++)
                {
                    if ((StrList[i].Equals(AppProxy.instance.backQiFriends.qifriendlist[j].KeyAry[k])) && !Flag)
                    {
                        DebugConsole.Log(AppProxy.instance.backQiFriends.qifriendlist[j].id + "//" + StrList[i] + "//" + k);
                        Flag = true;
                        AppProxy.instance.backQiFriends.qifriendlist[j].CurrentWeight++;
                        AppProxy.instance.backQiFriends.qifriendlist[j].KeyAry[k] = "??";
                        if (!SearchList.Contains(AppProxy.instance.backQiFriends.qifriendlist[j]))
                        {
                            SearchList.Add(AppProxy.instance.backQiFriends.qifriendlist[j]);
                        }
                        //判断是否有相邻字母;
                        if (i > 0 && k > 0)
                        {
                            DebugConsole.Log(i + "//" + k + "??" + StrList[i - 1] + "//" + AppProxy.instance.backQiFriends.qifriendlist[j].KeyOrinal[k - 1]);
                            // A match right after the key that the previous query character equals
                            // in KeyOrinal adds 0.1; "ab" against keys [a,b] scores 2.1, but
                            // against [b,x,a] it scores 2.0.
                            if ((StrList[i - 1] == AppProxy.instance.backQiFriends.qifriendlist[j].KeyOrinal[k - 1] ||
                                (StrList[i - 1].Equals(AppProxy.instance.backQiFriends.qifriendlist[j].KeyOrinal[k - 1]))))
                                AppProxy.instance.backQiFriends.qifriendlist[j].CurrentWeight = AppProxy.instance.backQiFriends.qifriendlist[j].CurrentWeight + 0.1f;

                        }
                        // The break stops at the first matching key for this character.
                        break;
                    }
                }
            }
        }

        if (SearchList.Count > 0)
        {
            List<QiFriend> qifriendshow = new List<QiFriend>();
            // Sorted by weight, highest first, and only friends tied with the top weight are
            // returned.
            SearchList.Sort((a, b) =>
            {
                return b.CurrentWeight.CompareTo(a.CurrentWeight);
            });
            float Weight = SearchList[0].CurrentWeight;
            DebugConsole.Log(Weight);
            for (int i = 0; i < SearchList.Count; i++)
            {
                // The tie test compares floats exactly, so 2.1 and 2.0 are different results.
                if (SearchList[i].CurrentWeight == Weight)
                {
                    qifriendshow.Add(SearchList[i]);
                }
            }
            return qifriendshow;
        }

        DebugConsole.Log("未搜索到");
        // An empty query, or one with no matches, returns an empty list.
        return SearchList;

    }

    /// <summary>
    /// 初始化显示 好友VO;
    /// </summary>
    private void InitShowVo()
    {
        DebugConsole.Log(AppProxy.instance.backQiFriends.qifriendlist.Count);
        List<QiFriend> allPinyin = new List<QiFriend>();
        List<QiFriend> allNum = new List<QiFriend>();
        List<QiFriend> allSpecial = new List<QiFriend>();
        // Friends are split into three groups: a non-"?" InitialsWord goes to the pinyin group,
        // otherwise a non-"?" InitNum goes to the number group, and the rest are special.
        for (int i = 0; i < AppProxy.instance.backQiFriends.qifriendlist.Count; i++)
        {
            AppProxy.instance.backQiFriends.qifriendlist[i].Init();
            DebugConsole.Log(AppProxy.instance.backQiFriends.qifriendlist[i].InitialsWord);
            if (!AppProxy.instance.backQiFriends.qifriendlist[i].InitialsWord.Equals("?"))
            {
                allPinyin.Add(AppProxy.instance.backQiFriends.qifriendlist[i]);
            }
            else if (!AppProxy.instance.backQiFriends.qifriendlist[i].InitNum.Equals("?"))
            {
                allNum.Add(AppProxy.instance.backQiFriends.qifriendlist[i]);
            }
            else
            {
                allSpecial.Add(AppProxy.instance.backQiFriends.qifriendlist[i]);
            }
        }
        // List.Sort is not stable, so friends sharing an initialsindex or nameToNum may swap
        // places; the special group keeps its order.
        allPinyin.Sort((a, b) =>
        {
            return a.initialsindex.CompareTo(b.initialsindex);
        });



        allNum.Sort((a, b) =>
        {
            return a.nameToNum.CompareTo(b.nameToNum);
        });
        // The shared list is emptied and refilled with pinyin, then numbers, then specials, so
        // holders of this list see the new order.
        AppProxy.instance.backQiFriends.qifriendlist.Clear();
        for (int i = 0; i < allPinyin.Count; i++)
        {
            AppProxy.instance.backQiFriends.qifriendlist.Add(allPinyin[i]);
        }
        for (int i = 0; i < allNum.Count; i++)
        {
            AppProxy.instance.backQiFriends.qifriendlist.Add(allNum[i]);
        }
        for (int i = 0; i < allSpecial.Count; i++)
        {
            AppProxy.instance.backQiFriends.qifriendlist.Add(allSpecial[i]);
        }

    }

    //筛选;
    public List<QiFriend> ScreenQiFriend(string belongApp)
    {
        List<QiFriend> FriendsList = new List<QiFriend>();
        DebugConsole.Log(AppProxy.instance.backQiFriends.qifriendlist.Count);
        // Three tabs use FindAll, which returns a new list; ALL returns the shared list itself,
        // and an unknown tab gives an empty list.
        switch (belongApp)
        {
            case ShareToSelectFriendMediator.QFRIEND_CLICK:
                FriendsList = AppProxy.instance.backQiFriends.qifriendlist.FindAll(a => a.BeLongApp.Equals("琦友"));
                break;
            case ShareToSelectFriendMediator.PASSENGERFLOW_CLICK:
                FriendsList = AppProxy.instance.backQiFriends.qifriendlist.FindAll(a => a.BeLongApp.Equals("琦商"));
                break;
            case ShareToSelectFriendMediator.QCHOME_CLICK:
                FriendsList = AppProxy.instance.backQiFriends.qifriendlist.FindAll(a => a.BeLongApp.Equals("琦房"));
                break;
            case ShareToSelectFriendMediator.ALL_CLICK:
                FriendsList = AppProxy.instance.backQiFriends.qifriendlist;
                break;
        }
        return FriendsList;
    }
    //获取Qifriend;
    private QiFriend GetQiFriend(string id)
    {
        // Returns null when no friend has this id.
        return AppProxy.instance.backQiFriends.qifriendlist.Find(a => a.id.Equals(id));
    }

    private void RestAllQiFriend()
    {
        for (int i = 0; i < AppProxy.instance.backQiFriends.qifriendlist.Count; i++)
        {
            // Called before every search so weights and keys start fresh.
            AppProxy.instance.backQiFriends.qifriendlist[i].RestKeyAryAndWeight();
        }
    }
}
