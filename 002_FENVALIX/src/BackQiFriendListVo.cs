/*
 * Converts a friend-list response into QiFriend objects and supports local search and removal.
 * BackQiFriendListVo.Stores maps each BuddyDTO into a LocalQiFriends, which can delete an entry by
 * id, and QiFriendsVO bundles friend lists for passing on. QiFriend.Init must run before a friend
 * is searched. It works out an uppercase initial, using GB2312 code ranges for Chinese characters,
 * a number for all-digit nicknames, and per-character search keys. RestKeyAryAndWeight later
 * restores those keys and the weight. BackQiFriendDataVO holds one friend's data.
 */
using System.Collections.Generic;
using UnityEngine;

//好友列表
public class BackQiFriendListVo {
    public List<BuddyDTO> records = new List<BuddyDTO>();
    /// <summary>
    /// Builds one QiFriend per record, in the same order. The buddy's note, when present, replaces
    /// the nickname for display and is also kept in buddyNode. Init is not called here.
    /// </summary>
    public LocalQiFriends Stores() {
        LocalQiFriends ret = new LocalQiFriends();
        for (int i = 0; i < records.Count; i++) {
            QiFriend qiFriend = new QiFriend();
            qiFriend.buddyUserId = records[i].buddyUserId;
            qiFriend.nickName = records[i].buddyNickName;
            // For example, nickname "Lee" with note "Boss" gives nickName "Boss"; an empty note
            // keeps "Lee".
            if (!string.IsNullOrEmpty(records[i].buddyNote) && records[i].buddyNote != string.Empty) {
                qiFriend.nickName = records[i].buddyNote;
            }
            qiFriend.buddyNode = records[i].buddyNote;
            qiFriend.avatar = records[i].buddyAvatar;
            qiFriend.tableID = records[i].id;
            qiFriend.imToken = records[i].imToken;
            // The int reachability flag becomes text, for example 1 becomes "1".
            qiFriend.drop = records[i].isCome.ToString();
            qiFriend.id = records[i].buddyUid;
            ret.qifriendlist.Add(qiFriend);
            // The label is set after Add, which still works because the list holds the same
            // object. App ids other than 6, 7 or 9 leave BeLongApp empty.
            if (records[i].buddyAppId == 6) {
                qiFriend.BeLongApp = "琦友";
            }
            if (records[i].buddyAppId == 7) {
                qiFriend.BeLongApp = "琦商";
            }
            if (records[i].buddyAppId == 9) {
                qiFriend.BeLongApp = "琦房";
            }
        }
        return ret;
    }
}
public class BuddyDTO {
    public string buddyUserId = string.Empty;
    public int buddyAppId;
    public int isCome;   //是否处于可通讯状态
    public string buddyNickName = string.Empty;
    public string buddyNote = string.Empty;
    public string buddyAvatar = string.Empty;
    public string id = string.Empty;
    public string imToken = string.Empty;
    public string buddyUid = string.Empty;
}

public class LocalQiFriends {
    public const string NAME = "BackQiFriendsVO";
    public List<QiFriend> qifriendlist = new List<QiFriend>(); //目前是用到的列表

    /// <summary>
    /// Removes only the first friend whose id matches. When none matches, Find returns null and
    /// Remove leaves the list unchanged, and later duplicates stay.
    /// </summary>
    public void DeleteQiFriends(string id) {
        QiFriend qf = qifriendlist.Find(delegate (QiFriend f) {
            return f.id.Equals(id);
        });
        qifriendlist.Remove(qf);
    }
}
public class QiFriendsVO {
    public List<QiFriend> qifriendlist;
    public List<QiFriend> Nearestcontact;
    /// <summary>
    /// The two-list form also sets the nearest-contact list. The one-list form leaves it null, and
    /// the empty form leaves both lists null.
    /// </summary>
    public QiFriendsVO(List<QiFriend> _qifriendlist, List<QiFriend> _nearestcontract) {
        qifriendlist = _qifriendlist;
        Nearestcontact = _nearestcontract;
    }
    public QiFriendsVO(List<QiFriend> _qifriendlist) {
        qifriendlist = _qifriendlist;
    }
    public QiFriendsVO() {

    }
}

public class QiFriend {
    public string avatar = string.Empty;   //头像
    public string id = string.Empty;       //个人Q撕号
    public string nickName = string.Empty;  //昵称
    public string telephone = string.Empty;  //电话
    public string BeLongApp = string.Empty;  //属于哪个APP
    public string StateofAdd = string.Empty;//是否添加
    public string drop = string.Empty; //是否处于驻地可以通讯状态
    public string buddyNode = string.Empty;//备注
    public string tableID = string.Empty;//数据库唯一标识id
    public string imToken = string.Empty;
    public int contractTime;//联系次数
    public string buddyUserId = string.Empty;
    public string content = string.Empty; //验证信息
    public float CurrentWeight;
    public List<string> KeyAry;
    public string InitialsWord;
    public string InitNum;
    public List<string> KeyOrinal;
    /// <summary>
    /// Set by Init to the character code of the initial, for example 84 for "T". It stays 0 when
    /// the initial is "?".
    /// </summary>
    private int Initialsindex;
    /// <summary>
    /// Set by Init only for all-digit nicknames. It stays 0 when parsing fails, for example on a
    /// number too large for a long.
    /// </summary>
    private long NameToNum;
    public int messagecount;
    public string initialsword {
        get {
            return InitialsWord;
        }
    }
    public int initialsindex {
        get {
            return Initialsindex;
        }
    }
    public long nameToNum {
        get {
            return NameToNum;
        }
    }
    /// <summary>
    /// For nickname "Tom" this gives initial "T", index 84 and InitNum "?". For "12345" it gives
    /// initial "?" (a digit is not a letter), InitNum "12345" and NameToNum 12345. An empty
    /// nickname gives "?" for both. The search keys are rebuilt on every call.
    /// </summary>
    public void Init()  //初始化
    {
        if (string.IsNullOrEmpty(nickName) || nickName == string.Empty) {
            InitialsWord = "?";
            InitNum = "?";
        }
        else {
            InitialsWord = GetCharSpellCode(nickName[0].ToString()).ToString();
            InitNum = GetIntSpellCode(nickName);
        }
        // The index is skipped for "?", so a nickname with no mapped initial keeps index 0.
        if (!InitialsWord.Equals("?"))
            Initialsindex = GetASCLL(InitialsWord[0]);
        if (!InitNum.Equals("?"))
            long.TryParse(nickName, out NameToNum);
        AddRetrievalKey();
    }
    /// <summary>
    /// Splits nickname, then id, into one uppercase string per character, and puts the same keys in
    /// both lists. KeyOrinal keeps this set while KeyAry may change during a search. Nickname "Ab"
    /// with id "x1" gives A, B, X, 1.
    /// </summary>
    private void AddRetrievalKey()  //添加检索关键字
    {
        KeyAry = new List<string>();
        KeyOrinal = new List<string>();
        for (int i = 0; i < nickName.Length; i++)        //nickName为玩家昵称
        {
            KeyAry.Add(nickName[i].ToString().ToUpper());
            KeyOrinal.Add(nickName[i].ToString().ToUpper());
        }
        for (int i = 0; i < id.Length; i++)           //id为玩家id/QC撕号
        {
            KeyAry.Add(id[i].ToString().ToUpper());
            KeyOrinal.Add(id[i].ToString().ToUpper());
        }
    }
    /// <summary>
    /// Rebuilds KeyAry from nickName and id and sets the weight back to 0. KeyAry is created in
    /// Init, so Init must have run first.
    /// </summary>
    public void RestKeyAryAndWeight()       //搜索结束后重置权重和检索关键字
    {
        CurrentWeight = 0;
        KeyAry.Clear();
        for (int i = 0; i < nickName.Length; i++)        //nickName为玩家昵称
        {
            KeyAry.Add(nickName[i].ToString().ToUpper());
        }
        for (int i = 0; i < id.Length; i++)           //id为玩家id/QC撕号
        {
            KeyAry.Add(id[i].ToString().ToUpper());
        }
    }
    /// <summary>
    /// Returns one uppercase letter or '?'. A character that encodes to one byte returns its own
    /// uppercase form if it is a letter, and '?' otherwise. A two-byte character is looked up in
    /// the ranges below.
    /// </summary>
    private char GetCharSpellCode(string CnChar)   //取字符的首字母
    {
        long iCnChar;
        byte[] ZW = System.Text.Encoding.GetEncoding("gb2312").GetBytes(CnChar);
        if (ZW.Length == 1) {
            if (char.IsLetter(CnChar[0])) {
                return CnChar.ToUpper()[0];
            } else {
                return '?';
            }
        }
        int i1 = ZW[0];
        int i2 = ZW[1];
        // The two bytes are combined as a big-endian number and compared against ascending,
        // adjacent ranges, each giving one letter. Bytes 176 and 161 give 176*256+161 = 45217, the
        // lower bound of the 'A' range. No range returns I, U or V.
        iCnChar = i1 * 256 + i2; //iCnChar 十进制区码
        //[获取区码对应的编码]
        if ((iCnChar >= 45217) && (iCnChar <= 45252)) {
            return 'A';
        }
        if ((iCnChar >= 45253) && (iCnChar <= 45760)) {
            return 'B';
        }
        if ((iCnChar >= 45761) && (iCnChar <= 46317)) {
            return 'C';
        }
        if ((iCnChar >= 46318) && (iCnChar <= 46825)) {
            return 'D';
        }
        if ((iCnChar >= 46826) && (iCnChar <= 47009)) {
            return 'E';
        }
        if ((iCnChar >= 47010) && (iCnChar <= 47296)) {
            return 'F';
        }
        if ((iCnChar >= 47297) && (iCnChar <= 47613)) {
            return 'G';
        }
        if ((iCnChar >= 47614) && (iCnChar <= 48118)) {
            return 'H';
        }
        if ((iCnChar >= 48119) && (iCnChar <= 49061)) {
            return 'J';
        }
        if ((iCnChar >= 49062) && (iCnChar <= 49323)) {
            return 'K';
        }
        if ((iCnChar >= 49324) && (iCnChar <= 49895)) {
            return 'L';
        }
        if ((iCnChar >= 49896) && (iCnChar <= 50370)) {
            return 'M';
        }
        if ((iCnChar >= 50371) && (iCnChar <= 50613)) {
            return 'N';
        }
        if ((iCnChar >= 50614) && (iCnChar <= 50621)) {
            return 'O';
        }
        if ((iCnChar >= 50622) && (iCnChar <= 50905)) {
            return 'P';
        }
        if ((iCnChar >= 50906) && (iCnChar <= 51386)) {
            return 'Q';
        }
        if ((iCnChar >= 51387) && (iCnChar <= 51445)) {
            return 'R';
        }
        if ((iCnChar >= 51446) && (iCnChar <= 52217)) {
            return 'S';
        }
        if ((iCnChar >= 52218) && (iCnChar <= 52697)) {
            return 'T';
        }
        if ((iCnChar >= 52698) && (iCnChar <= 52979)) {
            return 'W';
        }
        if ((iCnChar >= 52980) && (iCnChar <= 53688)) {
            return 'X';
        }
        if ((iCnChar >= 53689) && (iCnChar <= 54480)) {
            return 'Y';
        }
        if ((iCnChar >= 54481) && (iCnChar <= 55289)) {
            return 'Z';
        }
        // Values below 45217 or above 55289 fall through to '?'.
        return ('?');
    }
    /// <summary>
    /// Returns the whole string when every character is a digit, otherwise "?". An empty string
    /// counts as all digits.
    /// </summary>
    private string GetIntSpellCode(string CnChar)        //取整数 10进制
    {
        bool isNum = true;
        for (int i = 0; i < CnChar.Length; i++) {
            if (!char.IsDigit(CnChar[i])) {
                isNum = false;
                break;
            }
        }
        if (isNum) {
            return CnChar;
        } else {
            return "?";
        }
    }
    /// <summary>
    /// The char converts implicitly to its int code, for example 'A' to 65.
    /// </summary>
    private int GetASCLL(char initials) //取初始字母的 Unicode 编码
    {
        return initials;
    }
}

/// <summary>
/// Data for a single friend: ids, address, note, int reachability and message flags, chat token,
/// nickname, avatar and app id.
/// </summary>
public class BackQiFriendDataVO
{
    public string buddyUserId;
    public string addr;
    public string buddyNode;
    public int isCome;
    public int showMessage;
    public string imToken;
    public string buddyNickName;
    public string buddyAvatar;
    public int buddyAppId;
    public string buddyUid;
}
