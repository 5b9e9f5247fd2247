/*
 * Works on AppProxy's shared friend list for the select-friend screen. Init runs InitShowVo, which
 * has each QiFriend prepare its fields and then rebuilds the shared list in place in three groups.
 * ScreenQiFriend filters the list by app label for a tab, GetQiFriend finds one friend by id, and
 * SearchQiFriend ranks friends by how many query characters match their key characters. Init
 * reorders the shared list and SearchQiFriend changes friends' weights and keys, so other holders
 * of the list see those changes; a search resets weights and keys first. GetOverPageData only
 * stores a string list in data.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

using RALNOZA.Core.Manager;

/// <summary>
/// 选取好友Proxy
/// </summary>
public class DemoToSelectFriendProxy : Proxy
{

    public new const string NAME = "DemoToSelectFriendProxy";



    public HouseAndReciveData data;
    public DemoToSelectFriendProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }

   
    /// <summary>
    /// 获取分享传递数据
    /// </summary>
    /// <param name="list"></param>

    public void GetOverPageData(List<string> list)
    {
        // Each call replaces the object and keeps the caller's list itself, not a copy.
        data = new HouseAndReciveData();
        data.houseShareList = list;

    }


    public List<QiFriend> Init()
    {

        InitShowVo();

        // Returns the shared list itself after sorting.
        return AppProxy.instance.backQiFriends.qifriendlist;
    }

    /// <summary>
    /// 搜索功能
    /// </summary>
    /// <param name="retrieve"></param>
    public List<QiFriend> SearchQiFriend(string retrieve)
    {
        // Weights and keys changed by a previous search are restored before matching starts.
        RestAllQiFriend();

        List<string> list = new List<string>();

        // The query is split into single characters; for example, "ab" becomes "a" and "b".
        for (int i = 0; i < retrieve.Length; i++)
        {
            list.Add(retrieve[i].ToString());
        }
        List<QiFriend> list2 = new List<QiFriend>();


        // For each query character, a friend gains 1 for the first still-unused key equal to it.
        // That key is then overwritten with a placeholder, so a repeated query character has to
        // match a different key.
        for (int j = 0; j < list.Count; j++)
        {
            for (int i = 0; i < AppProxy.instance.backQiFriends.qifriendlist.Count; i++)
            {
                //判断是否记录

                bool record = false;
                for (int z = 0; z < AppProxy.instance.backQiFriends.qifriendlist[i].KeyAry.Count; z++)
                {

                    if (list[j].Equals(AppProxy.instance.backQiFriends.qifriendlist[i].KeyAry[z]) && !record)
                    {
                        DebugConsole.Log(AppProxy.instance.backQiFriends.qifriendlist[i].id + "//" + list[j] + "//" + z);
                        record = true;
                        AppProxy.instance.backQiFriends.qifriendlist[i].CurrentWeight += 1f;
                        AppProxy.instance.backQiFriends.qifriendlist[i].KeyAry[z] = "??";

                        if (!list2.Contains(AppProxy.instance.backQiFriends.qifriendlist[i]))
                        {
                            list2.Add(AppProxy.instance.backQiFriends.qifriendlist[i]);
                        }

                        // A match earns 0.1 more when the previous query character equals the
                        // friend's original key just before this one. For example, query "ab"
                        // against keys a, b: "a" matches key 0 (+1), then "b" matches key 1 (+1)
                        // and original key 0 is "a" (+0.1), for 2.1 in total.
                        if (j > 0 && z > 0)
                        {
                            DebugConsole.Log(j + "//" + z + "??" + list[j - 1] + "//" + AppProxy.instance.backQiFriends.qifriendlist[i].KeyOrinal[z - 1]);
                            if (list[j - 1] == AppProxy.instance.backQiFriends.qifriendlist[i].KeyOrinal[z - 1] || list[j - 1].Equals(AppProxy.instance.backQiFriends.qifriendlist[i].KeyOrinal[z - 1]))
                            {
                                AppProxy.instance.backQiFriends.qifriendlist[i].CurrentWeight += 0.1f;

                            }
                        }

                        // Only the first matching key counts for this friend and character.
                        break;
                    }
                }
            }
        }

        // When nothing matched, the empty list is returned.
        if (list2.Count <= 0)
        {
            DebugConsole.Log("未搜索到");

            return list2;
        }
        else
        {
            List<QiFriend> backList = new List<QiFriend>();

            // Sorted by weight, highest first. Only friends tied with the top weight are returned;
            // for example, weights 2.1, 2.1 and 1 give the first two.
            list2.Sort((a, b) => b.CurrentWeight.CompareTo(a.CurrentWeight));


            float weight = list2[0].CurrentWeight;

            DebugConsole.Log(weight);

            for (int i = 0; i < list2.Count; i++)
            {
                if (list2[i].CurrentWeight == weight)
                {
                    backList.Add(list2[i]);
                }
            }

            return backList;
        }
    }

    /// <summary>
    /// 初始化顺序 拿到直接备用的集合
    /// </summary>
    void InitShowVo()
    {
        DebugConsole.Log(AppProxy.instance.backQiFriends.qifriendlist.Count);
        List<QiFriend> oneList = new List<QiFriend>();
        List<QiFriend> twoList = new List<QiFriend>();
        List<QiFriend> threeList = new List<QiFriend>();

        for (int i = 0; i < AppProxy.instance.backQiFriends.qifriendlist.Count; i++)
        {
            // Init is called on every friend before its InitialsWord and InitNum are read for
            // grouping.
            AppProxy.instance.backQiFriends.qifriendlist[i].Init();
            DebugConsole.Log(AppProxy.instance.backQiFriends.qifriendlist[i].InitialsWord);

            // A friend goes to the first group if InitialsWord is not "?", otherwise to the second
            // if InitNum is not "?", and otherwise to the third.
            if (!AppProxy.instance.backQiFriends.qifriendlist[i].InitialsWord.Equals("?"))
            {
                oneList.Add(AppProxy.instance.backQiFriends.qifriendlist[i]);
            }
            else if (!AppProxy.instance.backQiFriends.qifriendlist[i].InitNum.Equals("?"))
            {
                twoList.Add(AppProxy.instance.backQiFriends.qifriendlist[i]);

            }
            else
            {
                threeList.Add(AppProxy.instance.backQiFriends.qifriendlist[i]);

            }
        }

        // The first group is sorted by initialsindex and the second by nameToNum, both ascending;
        // the third is not sorted. List.Sort is not stable, so friends with equal keys may change
        // places.
        oneList.Sort((a, b) => a.initialsindex.CompareTo(b.initialsindex));
        twoList.Sort((a, b) => a.nameToNum.CompareTo(b.nameToNum));

        // The shared list is cleared and refilled in group order, so everyone holding the same
        // list object sees the new order.
        AppProxy.instance.backQiFriends.qifriendlist.Clear();
        for (int i = 0; i < oneList.Count; i++)
        {
            AppProxy.instance.backQiFriends.qifriendlist.Add(oneList[i]);

        }

        for (int i = 0; i < twoList.Count; i++)
        {
            AppProxy.instance.backQiFriends.qifriendlist.Add(twoList[i]);

        }

        for (int i = 0; i < threeList.Count; i++)
        {
            AppProxy.instance.backQiFriends.qifriendlist.Add(threeList[i]);

        }


    }

    /// <summary>
    /// 筛选集合
    /// </summary>
    /// <param name="belongApp"></param>
    /// <returns></returns>
    public List<QiFriend> ScreenQiFriend(string belongApp)
    {
        List<QiFriend> list = new List<QiFriend>();

        DebugConsole.Log(AppProxy.instance.backQiFriends.qifriendlist.Count);
        // Each tab maps to a fixed BeLongApp label. ALL returns the shared list itself, and an
        // unknown tab returns a new empty list.
        switch (belongApp)
        {
            case DemoToSelectFriendMediator.QFRIEND_CLICK:
                // FindAll builds a new list, so the filtered tabs do not share the list object
                // with AppProxy.
                list = AppProxy.instance.backQiFriends.qifriendlist.FindAll(a => a.BeLongApp.Equals("琦友"));

                break;

            case DemoToSelectFriendMediator.PASSENGERFLOW_CLICK:
                list = AppProxy.instance.backQiFriends.qifriendlist.FindAll(a => a.BeLongApp.Equals("琦商"));

                break;

            case DemoToSelectFriendMediator.QCHOME_CLICK:
                list = AppProxy.instance.backQiFriends.qifriendlist.FindAll(a => a.BeLongApp.Equals("琦房"));
                break;

            case DemoToSelectFriendMediator.ALL_CLICK:
                list = AppProxy.instance.backQiFriends.qifriendlist;

                break;
            default:
                break;
        }
        return list;
    }

    /// <summary>
    /// 通过ID 拿到好友
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public QiFriend GetQiFriend(string id)
    {
        // Returns the first friend with that id, or null if there is none.
        return AppProxy.instance.backQiFriends.qifriendlist.Find(a => a.id.Equals(id));
    }


    /// <summary>
    /// 复位查询
    /// </summary>
    void RestAllQiFriend()
    {
        // Every friend's keys and weight are reset, which undoes the placeholders and weight gains
        // from the last search.
        for (int i = 0; i < AppProxy.instance.backQiFriends.qifriendlist.Count; i++)
        {
            AppProxy.instance.backQiFriends.qifriendlist[i].RestKeyAryAndWeight();
        }
    }


}
