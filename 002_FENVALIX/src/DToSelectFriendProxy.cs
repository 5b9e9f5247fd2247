/*
 * Works on the friend list stored at AppProxy.instance.backQiFriends.qifriendlist, which each
 * method reads or rewrites in place. Init regroups and sorts that shared list and returns it.
 * ScreenQiFriend filters it by BeLongApp for the chosen tab. SearchQiFriend scores friends against
 * a typed string and returns the best-scoring ones. GetUserMessage turns one friend into a User
 * for chatting.
 */
using System;
using System.Collections.Generic;
using DToSelectFriendFriend;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// 选择要聊天的朋友，界面数据唯一来源
/// </summary>
public class DToSelectFriendProxy : Proxy
{
    
    
    public const string NAME = "DToSelectFriendProxy";

    public string Messagepage = string.Empty;
    
    public DToSelectFriendProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }

    /// <summary>
    /// 整理排序好友列表并返回
    /// </summary>
    public List<QiFriend> Init()
    {
        // Returns the shared list itself, not a copy, so later reordering or searching shows
        // through to the caller.
        InitShowVo();
        
        return AppProxy.instance.backQiFriends.qifriendlist;
    }

    public List<QiFriend> SearchQiFriend(string retrieve)
    {
        // The search below raises CurrentWeight and overwrites KeyAry entries, so this call runs
        // first.
        RestAllQiFriend();
        List<string> keys = new List<string>();
        // Each character becomes one key. An empty string gives no keys and an empty result.
        for (int i = 0; i < retrieve.Length; i++)
        {
            keys.Add(retrieve[i].ToString());
        }
        
        List<QiFriend> qiFriends = new List<QiFriend>();
        //筛选出匹配的好友
        for (int i = 0; i < keys.Count; i++)
        {
            
            for (int j = 0; j < AppProxy.instance.backQiFriends.qifriendlist.Count; j++)
            {
                // isfound lets one search character score a friend at most once, at the first
                // matching slot.
                bool isfound = false;
                for (int k = 0; k < AppProxy.instance.backQiFriends.qifriendlist[j].KeyAry.Count; k++)
                {
                    if (keys[i].Equals(AppProxy.instance.backQiFriends.qifriendlist[j].KeyAry[k]))
                    {
                        if (!isfound)
                        {
                            DebugConsole.Log(AppProxy.instance.backQiFriends.qifriendlist[j].id + "//" + keys[i] + "//" +
                                             k);
                            isfound = true;
                            AppProxy.instance.backQiFriends.qifriendlist[j].CurrentWeight ++;
                            // Marking the slot "??" forces a repeated search character to match a
                            // different slot, since single-character keys never equal "??". For
                            // example, "aa" against KeyAry [a,b] scores only once.
                            AppProxy.instance.backQiFriends.qifriendlist[j].KeyAry[k] = "??";
                            if (!qiFriends.Contains(AppProxy.instance.backQiFriends.qifriendlist[j]))
                            {
                                qiFriends.Add(AppProxy.instance.backQiFriends.qifriendlist[j]);
                            }
                            // Adds 0.1 when the previous search character equals the original key
                            // just before the matched slot. For "ab", friend KeyOrinal [a,b,c]
                            // gains 1+1+0.1=2.1, while [b,x,a] gains 2, because its 'b' matched at
                            // k=0.
                            if (i > 0 && k > 0)
                            {
                                DebugConsole.Log(i +"//"+ k+"??"+ keys[i-1] +"//" + AppProxy.instance.backQiFriends.qifriendlist[j].KeyOrinal[k-1]);
                                if (keys[i-1] == AppProxy.instance.backQiFriends.qifriendlist[j].KeyOrinal[k-1]||keys[i-1].Equals(AppProxy.instance.backQiFriends.qifriendlist[j].KeyOrinal[k-1]))
                                {
                                    AppProxy.instance.backQiFriends.qifriendlist[j].CurrentWeight += 0.1f;
                                }
                            }                     
                        }  
                    }
                }                
            }                     
        } 

        if (qiFriends.Count>0)
        {
            List<QiFriend> qiFriendstemp = new List<QiFriend>();
            // Sorts by weight, highest first, and keeps only the friends tied with the top weight.
            // In the example above, only the 2.1 friend is returned.
            qiFriends.Sort((a,b) => b.CurrentWeight.CompareTo(a.CurrentWeight));
            float currentweight = qiFriends[0].CurrentWeight;
            DebugConsole.Log(currentweight);
            for (int i = 0; i < qiFriends.Count; i++)
            {
                if (qiFriends[i].CurrentWeight == currentweight)
                {
                    qiFriendstemp.Add(qiFriends[i]);
                }
            }

            return qiFriendstemp;
        }
        DebugConsole.Log("未搜索到");
        return qiFriends;
    }

    private void InitShowVo()
    {
        // Regroups the friends into three runs: those with an InitialsWord, then those with only
        // an InitNum, then the rest. "?" marks an absent value.
        DebugConsole.Log(AppProxy.instance.backQiFriends.qifriendlist.Count);

        List<QiFriend> RuleWords = new List<QiFriend>();
        List<QiFriend> RuleNums = new List<QiFriend>();
        List<QiFriend> RuleNoAngS = new List<QiFriend>();
        
        for (int i = 0; i < AppProxy.instance.backQiFriends.qifriendlist.Count; i++)
        {
            // Each friend's Init runs before its InitialsWord and InitNum are read.
            AppProxy.instance.backQiFriends.qifriendlist[i].Init();
            DebugConsole.Log(AppProxy.instance.backQiFriends.qifriendlist[i].InitialsWord);
            if (!AppProxy.instance.backQiFriends.qifriendlist[i].InitialsWord.Equals("?"))
            {
                RuleWords.Add(AppProxy.instance.backQiFriends.qifriendlist[i]);
            }
            else if (!AppProxy.instance.backQiFriends.qifriendlist[i].InitNum.Equals("?"))
            {
                RuleNums.Add(AppProxy.instance.backQiFriends.qifriendlist[i]);
            }
            else
            {
                RuleNoAngS.Add(AppProxy.instance.backQiFriends.qifriendlist[i]);
            }
        }
        // List.Sort is not stable, so friends with equal keys may swap places. The third group
        // keeps its original order.
        RuleWords.Sort((a, b) => a.initialsindex.CompareTo(b.initialsindex));
        RuleNums.Sort((a, b) => a.nameToNum.CompareTo(b.nameToNum));
        
        // Refills the same list object, so references already returned by Init see the new order.
        AppProxy.instance.backQiFriends.qifriendlist.Clear();
        for (int i = 0; i < RuleWords.Count; i++)
        {
            AppProxy.instance.backQiFriends.qifriendlist.Add(RuleWords[i]);
        }
        for (int i = 0; i < RuleNums.Count; i++)
        {
            AppProxy.instance.backQiFriends.qifriendlist.Add(RuleNums[i]);
        }
        for (int i = 0; i < RuleNoAngS.Count; i++)
        {
            AppProxy.instance.backQiFriends.qifriendlist.Add(RuleNoAngS[i]);
        }
    }

    /// <summary>
    /// 筛选标Tab筛选
    /// </summary>
    public List<QiFriend> ScreenQiFriend(string belongApp)
    {
        List<QiFriend> qiFriends =new List<QiFriend>();
        DebugConsole.Log(AppProxy.instance.backQiFriends.qifriendlist.Count);
        // The case strings equal the mediator's tab constants. An unknown string returns an empty
        // list, and the "all" case returns the shared list itself, not a filtered copy.
        switch (belongApp)
        {
            case "DToSelectFriendMediatorqfriend_click":
                qiFriends = AppProxy.instance.backQiFriends.qifriendlist.FindAll((a) => a.BeLongApp.Equals("琦友"));
                break;
            case "DToSelectFriendMediatorpassengerflow_click":
                qiFriends = AppProxy.instance.backQiFriends.qifriendlist.FindAll((a) => a.BeLongApp.Equals("琦商"));
                break;
            case "DToSelectFriendMediatorqchome_click":
                qiFriends = AppProxy.instance.backQiFriends.qifriendlist.FindAll((a) => a.BeLongApp.Equals("琦房"));
                break;
            case "DToSelectFriendMediatorall_click" :
                qiFriends = AppProxy.instance.backQiFriends.qifriendlist;
                break;
        }

        return qiFriends;
    }

    public User GetUserMessage(string id)
    {
        // List.Find gives null when no friend has this id, and the field reads below need a
        // friend, so id must come from the list.
        QiFriend qiFriend = GetQiFriend(id);
        User user = new User();
        user.PicUrl = qiFriend.avatar;
        // Maps the three BeLongApp labels to receiverAppId values. Any other label leaves the
        // User's own default.
        if (qiFriend.BeLongApp.Equals("琦友"))
        {
            user.receiverAppId = 6;
        }

        if (qiFriend.BeLongApp.Equals("琦商"))
        {
            user.receiverAppId = 7;
        }

        if (qiFriend.BeLongApp.Equals("琦房"))
        {
            user.receiverAppId = 9;
        }
        user.QCid = qiFriend.id;
        user.receiverId = qiFriend.buddyUserId;
        user.UserName = qiFriend.nickName;

        return user;
    }

    private QiFriend GetQiFriend(string id)
    {
        return AppProxy.instance.backQiFriends.qifriendlist.Find(a => a.id.Equals(id));
    }
    
    private void RestAllQiFriend()
    {
        for (int i = 0; i < AppProxy.instance.backQiFriends.qifriendlist.Count; i++)
        {
            AppProxy.instance.backQiFriends.qifriendlist[i].RestKeyAryAndWeight();
        }
    }
}
