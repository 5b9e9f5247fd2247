/*
 * Reads and filters the friend-request list held in AppProxy.instance.backAddNewQiFriends; this
 * proxy's own data is never used. Init prepares each entry and returns that shared list.
 * SearchQiFriend scores entries against the typed characters, ScreenQiFriend filters them by
 * BeLongApp, and GetQiFriend finds one by tableID. Searching changes KeyAry and CurrentWeight on
 * the shared entries themselves, so RestAllQiFriend has to restore them before each search.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;

public class NewQiFriendProxy : Proxy {

    public new const string NAME = "NewQiFriendProxy";
    
    public NewQiFriendProxy (string NAME = "", object data = null) : base (NAME, data) { }

    /// <summary>
    /// Calls Init on every entry and returns the shared list itself, not a copy.
    /// </summary>
    public List<QiFriend> Init () {
        
        for (int i = 0; i < AppProxy.instance.backAddNewQiFriends.qifriendlist.Count; i++) {
            AppProxy.instance.backAddNewQiFriends.qifriendlist[i].Init ();
        }

        return AppProxy.instance.backAddNewQiFriends.qifriendlist;
    }

    /// <summary>
    /// 搜索当前的所有的好友
    /// </summary>
    /// <param name="retrieve"></param>
    /// <returns></returns>
    public List<QiFriend> SearchQiFriend (string retrieve) {
        // The previous search overwrote key slots and left weights behind; these are reset first.
        RestAllQiFriend ();
        List<string> tmp = new List<string> ();
        // Each typed character becomes one upper-cased search token. Empty text gives no tokens,
        // so the empty result below is returned.
        for (int i = 0; i < retrieve.Length; i++) {
            tmp.Add (retrieve[i].ToString ().ToUpper ());
            DebugConsole.Log (retrieve[i].ToString ().ToUpper ());
        }
        List<QiFriend> tmplist = new List<QiFriend> ();
        for (int i = 0; i < tmp.Count; i++) {
            for (int j = 0; j < AppProxy.instance.backAddNewQiFriends.qifriendlist.Count; j++) {
                bool istrue = false;
                // Only the first free key slot that equals the token scores, because of break.
                // That slot is then set to "??" so a repeated token needs another matching slot:
                // "AA" scores 2 only if the entry has two "A" keys.
                for (int k = 0; k < AppProxy.instance.backAddNewQiFriends.qifriendlist[j].KeyAry.Count; k++) {
                    if (tmp[i].Equals (AppProxy.instance.backAddNewQiFriends.qifriendlist[j].KeyAry[k]) && !istrue) {
                        istrue = true;
                        AppProxy.instance.backAddNewQiFriends.qifriendlist[j].CurrentWeight++;
                        AppProxy.instance.backAddNewQiFriends.qifriendlist[j].KeyAry[k] = "??";
                        if (!tmplist.Contains (AppProxy.instance.backAddNewQiFriends.qifriendlist[j])) {
                            tmplist.Add (AppProxy.instance.backAddNewQiFriends.qifriendlist[j]);
                        }
                        // Adjacency bonus: if the previous token equals KeyOrinal[k - 1], the key
                        // just before the match, 0.1 is added. Typing "ab" against keys A, B gives
                        // 1 for A, then 1 + 0.1 for B, a total of 2.1.
                        if (i > 0 && k > 0) {
                            DebugConsole.Log (i + "//" + k + "??" + tmp[i - 1] + "//" + AppProxy.instance.backAddNewQiFriends.qifriendlist[j].KeyOrinal[k - 1]);
                            if (tmp[i - 1] == AppProxy.instance.backAddNewQiFriends.qifriendlist[j].KeyOrinal[k - 1] || tmp[i - 1].Equals (AppProxy.instance.backAddNewQiFriends.qifriendlist[j].KeyOrinal[k - 1])) {
                                AppProxy.instance.backAddNewQiFriends.qifriendlist[j].CurrentWeight += 0.1f;
                            }
                        }
                        break;
                    }

                }

            }
        }

        if (tmplist.Count <= 0) {
            DebugConsole.Log ("未搜索到");
            return tmplist;
        }
        List<QiFriend> result = new List<QiFriend> ();
        // Sorts by weight, highest first, then keeps only the entries tied with the top weight, so
        // weaker partial matches are dropped.
        tmplist.Sort ((a, b) => {
            return b.CurrentWeight.CompareTo (a.CurrentWeight);
        });

        float tmpWeight = tmplist[0].CurrentWeight;
        for (int i = 0; i < tmplist.Count; i++) {
            if (tmplist[i].CurrentWeight == tmpWeight) {
                result.Add (tmplist[i]);
            }
        }

        return result;
    }

    /// <summary>
    /// 搜筛选当前的好友
    /// </summary>
    /// <param name="belongApp"></param>
    /// <returns></returns>
    public List<QiFriend> ScreenQiFriend (string belongApp) {
        // Each app tab keeps the entries whose BeLongApp equals that app's exact string. ALL
        // returns the shared list itself, and any other name gives a new empty list.
        List<QiFriend> tmp = new List<QiFriend> ();
        switch (belongApp) {
            case NewQiFriendMediator.QCHOME_CLICK:
                tmp = AppProxy.instance.backAddNewQiFriends.qifriendlist.FindAll (a => a.BeLongApp.Equals ("琦房"));
                break;
            case NewQiFriendMediator.QFRIEND_CLICK:
                tmp = AppProxy.instance.backAddNewQiFriends.qifriendlist.FindAll (a => a.BeLongApp.Equals ("琦友"));
                break;
            case NewQiFriendMediator.PASSENGERFLOW_CLICK:
                tmp = AppProxy.instance.backAddNewQiFriends.qifriendlist.FindAll (a => a.BeLongApp.Equals ("琦商"));
                break;
            case NewQiFriendMediator.ALL_CLICK:
                tmp = AppProxy.instance.backAddNewQiFriends.qifriendlist;
                break;
        }

        return tmp;
    }

    /// <summary>
    /// Compares against tableID; List.Find returns null when no entry matches.
    /// </summary>
    public QiFriend GetQiFriend (string tableid) {
        return AppProxy.instance.backAddNewQiFriends.qifriendlist.Find (a => a.tableID.Equals (tableid));
    }

    /// <summary>
    /// 搜索前重置所有人的关键字和权重
    /// </summary>
    private void RestAllQiFriend () {
        // Calls RestKeyAryAndWeight on each entry, which restores the state that SearchQiFriend
        // changes.
        if (AppProxy.instance.backAddNewQiFriends.qifriendlist.Count == 0) {
            return;
        }
        for (int i = 0; i < AppProxy.instance.backAddNewQiFriends.qifriendlist.Count; i++) {
            AppProxy.instance.backAddNewQiFriends.qifriendlist[i].RestKeyAryAndWeight ();
        }
    }
}
