/*
 * Builds and queries the friend list at AppProxy.instance.backAddressBookFriends.qiFriendslist,
 * which every method reads and which InitShowVo reorders in place. Init prepares each friend and
 * regroups the list for display. ScreenQiFriend filters the list by belonging app. SearchQiFriend
 * scores friends against typed initials, and GetSearchFriendData turns a buddy user id into the
 * ids needed to send a friend request.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using PureMVC.Patterns;
//好友
public class AddressBookFriendProxy : Proxy {
    public new const string NAME = "AddressBookFriendProxy";

    public AddressBookFriendProxy(string NAME = "", object data = null) : base(NAME, data) {
    }

    /// <summary>
    /// Returns the shared list instance after reordering, not a copy.
    /// </summary>
    public List<QiFriend> Init() {
        for (int i = 0; i < AppProxy.instance.backAddressBookFriends.qiFriendslist.Count; i++) {
            AppProxy.instance.backAddressBookFriends.qiFriendslist[i].Init();
        }
        InitShowVo();
        return AppProxy.instance.backAddressBookFriends.qiFriendslist;
    }

    //根据搜索内容遍历首拼数组，全命中的返回
    public List<QiFriend> SearchQiFriend(string retrieve) {
        DebugConsole.Log(retrieve);
        // Scoring starts with RestKeyAryAndWeight on every friend, because the loop below
        // overwrites matched KeyAry entries and adds to CurrentWeight.
        RestAllQiFriend();
        List<string> c = new List<string>();
        // Each typed character becomes one uppercase token. Keys are compared exactly, so only
        // uppercase KeyAry entries can match. An empty string gives no tokens and an empty result.
        for (int i = 0; i < retrieve.Length; i++) {
            c.Add(retrieve[i].ToString().ToUpper());
        }
        List<QiFriend> FriendIndex = new List<QiFriend>();
        for (int i = 0; i < c.Count; i++) {
            for (int index = 0; index < AppProxy.instance.backAddressBookFriends.qiFriendslist.Count; index++) {
                bool isFirst = false;
                for (int index2 = 0; index2 < AppProxy.instance.backAddressBookFriends.qiFriendslist[index].KeyAry.Count; index2++) {
                    if (c[i].Equals(AppProxy.instance.backAddressBookFriends.qiFriendslist[index].KeyAry[index2]) && !isFirst) {
                        DebugConsole.Log(AppProxy.instance.backAddressBookFriends.qiFriendslist[index].id + "//" + c[i] + "//" + index2);
                        isFirst = true;
                        // Each matched token adds 1, and the matched key becomes "??" so a
                        // repeated letter has to match a later position. Typing "ZZ" scores 2 only
                        // for a friend with two Z keys.
                        AppProxy.instance.backAddressBookFriends.qiFriendslist[index].CurrentWeight++;
                        AppProxy.instance.backAddressBookFriends.qiFriendslist[index].KeyAry[index2] = "??";
                        if (FriendIndex.Contains(AppProxy.instance.backAddressBookFriends.qiFriendslist[index]) == false) {
                            FriendIndex.Add(AppProxy.instance.backAddressBookFriends.qiFriendslist[index]);
                        }
                        // Adjacency bonus: if the previous token equals the key just before this
                        // match in KeyOrinal, add 0.1. For "ZS", keys Z,S,F score 1 + 1.1 = 2.1,
                        // while keys S,Z score 2, because their Z is at position 1 and their S at
                        // position 0.
                        if (i > 0 && index2 > 0) {
                            DebugConsole.Log(i + "//" + index2 + "??" + c[i - 1] + "//" + AppProxy.instance.backAddressBookFriends.qiFriendslist[index].KeyOrinal[index2 - 1]);
                            if (c[i - 1] == AppProxy.instance.backAddressBookFriends.qiFriendslist[index].KeyOrinal[index2 - 1] || c[i - 1].Equals(AppProxy.instance.backAddressBookFriends.qiFriendslist[index].KeyOrinal[index2 - 1])) {
                                AppProxy.instance.backAddressBookFriends.qiFriendslist[index].CurrentWeight += 0.1f;
                            }
                        }
                        break;
                    }
                }
            }

        }

        if (FriendIndex.Count > 0) {
            List<QiFriend> FriendIndex2 = new List<QiFriend>();
            // Sorts by weight, highest first, and keeps only friends tied at the top score, so
            // weaker partial matches are dropped.
            FriendIndex.Sort(delegate (QiFriend a, QiFriend b) {
                return b.CurrentWeight.CompareTo(a.CurrentWeight);
            });
            float MaxWeight = FriendIndex[0].CurrentWeight;
            DebugConsole.Log(MaxWeight);
            for (int i = 0; i < FriendIndex.Count; i++) {
                if (FriendIndex[i].CurrentWeight == MaxWeight) {
                    FriendIndex2.Add(FriendIndex[i]);
                }
            }
            return FriendIndex2;
        } else {
            DebugConsole.Log("未搜索到");
            return FriendIndex;
        }
    }

    /// <summary>
    /// Splits friends into three groups: those with a letter initial, those with InitNum set, and
    /// those with "?" in both. The first group is sorted by initialsindex and the second by
    /// nameToNum. The shared list is then refilled with letters first, numbers next and the rest
    /// last in their earlier order.
    /// </summary>
    private void InitShowVo() {
        List<QiFriend> QiFirendInitials = new List<QiFriend>();//文字首字母队列
        List<QiFriend> QiFirendNum = new List<QiFriend>();//数字首字母队列
        List<QiFriend> QiFirendNum2 = new List<QiFriend>(); //非数字，非文字首字母队列
        for (int i = 0; i < AppProxy.instance.backAddressBookFriends.qiFriendslist.Count; i++) {
            AppProxy.instance.backAddressBookFriends.qiFriendslist[i].Init();
            if (!AppProxy.instance.backAddressBookFriends.qiFriendslist[i].InitialsWord.Equals("?")) {
                QiFirendInitials.Add(AppProxy.instance.backAddressBookFriends.qiFriendslist[i]);
            } else  if (!AppProxy.instance.backAddressBookFriends.qiFriendslist[i].InitNum.Equals("?")) {
                QiFirendNum.Add(AppProxy.instance.backAddressBookFriends.qiFriendslist[i]);
            } else {
                QiFirendNum2.Add(AppProxy.instance.backAddressBookFriends.qiFriendslist[i]);
            }
        }
        //按照首拼的拼音进行顺序排列
        QiFirendInitials.Sort((a, b) => {
            return a.initialsindex.CompareTo(b.initialsindex);
        });
        //按照姓名数字排列

        QiFirendNum.Sort((a, b) => {
            return a.nameToNum.CompareTo(b.nameToNum);
        });
        //组合排列过的队列为对应显示队列
        AppProxy.instance.backAddressBookFriends.qiFriendslist.Clear();
        for (int i = 0; i < QiFirendInitials.Count; i++) {
            AppProxy.instance.backAddressBookFriends.qiFriendslist.Add(QiFirendInitials[i]);
        }
        for (int i = 0; i < QiFirendNum.Count; i++) {
            AppProxy.instance.backAddressBookFriends.qiFriendslist.Add(QiFirendNum[i]);
        }
        //拼接2中数据
        for (int i = 0; i < QiFirendNum2.Count; i++) {
            AppProxy.instance.backAddressBookFriends.qiFriendslist.Add(QiFirendNum2[i]);
        }
    }

    /// <summary>
    /// 筛选起
    /// </summary>
    /// <param name="belongApp">筛选app</param>
    /// <returns></returns>
    public List<QiFriend> ScreenQiFriend(string belongApp) {
        List<QiFriend> qifriends = new List<QiFriend>();
        // Each tab constant selects one exact BeLongApp tag. FindAll builds a new list, ALL
        // returns the shared list itself, and an unknown value returns an empty list.
        switch (belongApp) {
            case AddressBookFriendMediator.PASSENGERFLOW_CLICK://琦商
                qifriends = AppProxy.instance.backAddressBookFriends.qiFriendslist.FindAll(a => a.BeLongApp.Equals("琦商"));
                break;
            case AddressBookFriendMediator.QCHOME_CLICK://琦房
                qifriends = AppProxy.instance.backAddressBookFriends.qiFriendslist.FindAll(a => a.BeLongApp.Equals("琦房"));
                break;
            case AddressBookFriendMediator.QFRIEND_CLICK://琦友
                qifriends = AppProxy.instance.backAddressBookFriends.qiFriendslist.FindAll(a => a.BeLongApp.Equals("琦友"));
                break;
            case AddressBookFriendMediator.ALL_CLICK://全部
                qifriends = AppProxy.instance.backAddressBookFriends.qiFriendslist;
                break;
        }
        return qifriends;
    }

    //重置全部
    private void RestAllQiFriend() {
        for (int i = 0; i < AppProxy.instance.backAddressBookFriends.qiFriendslist.Count; i++) {
            AppProxy.instance.backAddressBookFriends.qiFriendslist[i].RestKeyAryAndWeight();
        }
    }

    //根据id获取 好友信息
    public SendAddFriendVO GetSearchFriendData(string id) {
        DebugConsole.Log(id);
        SendAddFriendVO saf = new SendAddFriendVO();
        // Matches on buddyUserId. The appid is 6 for 琦友, 7 for 琦商 and 9 for 琦房; any other tag
        // leaves appid as the SendAddFriendVO constructor set it.
        QiFriend df = AppProxy.instance.backAddressBookFriends.qiFriendslist.Find(item => item.buddyUserId.Equals(id));
        if (df.BeLongApp == "琦友") {
            saf.appid = 6;
        }
        if (df.BeLongApp == "琦商") {
            saf.appid = 7;
        }
        if (df.BeLongApp == "琦房") {
            saf.appid = 9;
        }
        saf.userId = id;
        return saf;
    }
}
