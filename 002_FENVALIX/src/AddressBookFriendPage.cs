/*
 * Shows a contact list in an EnhancedScroller: friend rows are grouped under header rows for each
 * initial letter, entries whose InitialsWord is "?" go under a "#" header, and a footer row closes
 * the list. SetData takes an AddressBookFriendVO, drops the previous rows and hands the VO's
 * friend list to ReshScroviewContent. That method builds the flat AllData row list and reloads the
 * scroller. The scroller then calls GetNumberOfCells, GetCellViewSize and GetCellView, which pick
 * a height and a prefab from each row's runtime type. Button clicks and each row's add-friend
 * callback become named messages sent through QCMessageManager, and ReshTab restyles the
 * highlighted tab.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using RALNOZA.Core;
using RALNOZA.Core.Manager.Resource;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;

public class AddressBookFriendPage : UIViewBase, IEnhancedScrollerDelegate
{
    public const string NAME = "AddressBookFriend";
    /// <summary>
    /// Rows in display order, read by the scroller through its index; friend, header and footer
    /// rows share this one list.
    /// </summary>
    private SmallList<AddressBookFriend.Data> AllData;
    /// <summary>
    /// Maps each row object to the cell view last built for it. The entry is overwritten whenever
    /// the scroller reuses a view for that row, and it is emptied together with AllData.
    /// </summary>
    private Dictionary<AddressBookFriend.Data, AddressBookFriend.Item> dic;
    /// <summary>
    /// Tab currently drawn as selected; ReshTab restores its plain look before switching.
    /// </summary>
    private Mytab CurrenTab;
    private EnhancedScroller Scroller;
    private EnhancedScrollerCellView WordPrefab;
    private EnhancedScrollerCellView QiFriendPrefab;
    private EnhancedScrollerCellView FooterPrefab;

    private Button All_Btn;
    private Button Qfriend_Btn;
    private Button Passengerflow_Btn;
    private Button Qhome_Btn;
    private Button Serach_Btn;
    private Button Back_Btn;

    /// <summary>
    /// Paths are relative to this page's transform. If a path is missing, Find returns null and the
    /// chained GetComponent throws, so the prefab hierarchy has to match these strings.
    /// </summary>
    public void Awake()
    {
        AllData = new SmallList<AddressBookFriend.Data>();
        dic = new Dictionary<AddressBookFriend.Data, AddressBookFriend.Item>();

        All_Btn = transform.Find("OverTitle/QfTab/All").GetComponent<Button>();
        Qfriend_Btn = transform.Find("OverTitle/QfTab/Qfriend").GetComponent<Button>();
        Passengerflow_Btn = transform.Find("OverTitle/QfTab/Passengerflow").GetComponent<Button>();
        Qhome_Btn = transform.Find("OverTitle/QfTab/Qhome").GetComponent<Button>();
        Serach_Btn = transform.Find("OverTitle/Search").GetComponent<Button>();
        Back_Btn = transform.Find("OverTitle/Title/Back").GetComponent<Button>();

        // These prefabs are only templates; GetCellView asks the scroller for pooled instances of
        // them.
        QiFriendPrefab = QCResourceManager.Load("Prefabs/AddressBookFriend/AddressBookFriendPfb").GetComponent<EnhancedScrollerCellView>();
        WordPrefab = QCResourceManager.Load("Prefabs/AddressBookFriend/WordPfb").GetComponent<EnhancedScrollerCellView>();
        FooterPrefab = QCResourceManager.Load("Prefabs/AddressBookFriend/FloorPfb").GetComponent<EnhancedScrollerCellView>();
        Scroller = transform.Find("CenterContect/QfList/Scroll View").GetComponent<EnhancedScroller>();
    }

    public void Start()
    {
        // Scroller is assigned in Awake, which Unity runs before Start, so the delegate can be set
        // here. The click listeners only dispatch messages and change no state on the page.
        Scroller.Delegate = this;
        if (All_Btn != null)
        {
            All_Btn.onClick.AddListener(() => { All_Click(); });
        }
        if (Qfriend_Btn != null)
        {
            Qfriend_Btn.onClick.AddListener(() => { Qfriend_Click(); });
        }
        if (Passengerflow_Btn != null)
        {
            Passengerflow_Btn.onClick.AddListener(() => { Passengerflow_Click(); });
        }
        if (Qhome_Btn != null)
        {
            Qhome_Btn.onClick.AddListener(() => { Qhome_Click(); });
        }
        if (Serach_Btn != null)
        {
            Serach_Btn.onClick.AddListener(() => { Search_Click(); });
        }
        if (Back_Btn != null)
        {
            Back_Btn.onClick.AddListener(() => {Back_Click();});
        }
    }

    public override void Init()
    {

    }

    /// <summary>
    /// Expects an AddressBookFriendVO and rebuilds every row from its friend list on each call.
    /// </summary>
    public override void SetData(object data)
    {
        if (AllData == null)
        {
            AllData = new SmallList<AddressBookFriend.Data>();
        }
        // Empties both collections, so rows from an earlier call never mix with the new list; the
        // scroller reuses the old cell views.
        if (AllData.Count > 0)
        {
            dic.Clear();
            AllData.Clear();
        }
        AddressBookFriendVO vo = data as AddressBookFriendVO;
        ReshScroviewContent(vo.QiFriendslist);
    }

    /// <summary>
    /// The count includes the header rows and the footer, not only friends.
    /// </summary>
    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return AllData.Count;
    }

    /// <summary>
    /// A friend row is 133 high, a letter header 36.9 and the footer 65.2; a row of any other type
    /// gets 0.
    /// </summary>
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        float res = 0;
        if (AllData[dataIndex] is AddressBookFriend.QiFriendData)
        {
            res = 133;
        }
        else if (AllData[dataIndex] is AddressBookFriend.WordData)
        {
            res = 36.9f;
        }
        else if (AllData[dataIndex] is AddressBookFriend.FloorData)
        {
            res = 65.2f;
        }
        return res;
    }

    /// <summary>
    /// Chooses the prefab from the row's type, takes a recycled or new view from the scroller,
    /// renames it and binds the row to it. The final else catches the footer and any other row
    /// type.
    /// </summary>
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        AddressBookFriend.Item res;
        if (AllData[dataIndex] is AddressBookFriend.QiFriendData)
        {
            res = scroller.GetCellView(QiFriendPrefab) as AddressBookFriend.AddressBookQiFriendsItem;
            res.name = "QiFriend";
        }
        else if (AllData[dataIndex] is AddressBookFriend.WordData)
        {
            res = scroller.GetCellView(WordPrefab) as AddressBookFriend.WordItem;
            res.name = "Word";
        }
        else
        {
            res = scroller.GetCellView(FooterPrefab) as AddressBookFriend.FloorItem;
            res.name = "Floor";
        }
        res.SetData(AllData[dataIndex]);
        // The indexer replaces an existing entry, so a row never has more than one view recorded.
        dic[AllData[dataIndex]] = res;
        return res;
    }

    /// <summary>
    /// The names are the same strings the tab click handlers dispatch. The old tab is restyled as
    /// plain first, then the new one as selected. An unknown name leaves CurrenTab as it is, so
    /// that tab is simply drawn as selected again.
    /// </summary>
    public void ReshTab(string name)
    {
        RestOriginal(false);
        switch (name)
        {
            case "AddressBookFriendMediatorall_click":
                CurrenTab = Mytab.ALL;
                break;
            case "AddressBookFriendMediatorqchome_click":
                CurrenTab = Mytab.QCHOME;
                break;
            case "AddressBookFriendMediatorqfriend_click":
                CurrenTab = Mytab.QFRIEND;
                break;
            case "AddressBookFriendMediatorpassengerflow_click":
                CurrenTab = Mytab.PASSENGERFLOW;
                break;
            default:
                break;
        }
        RestOriginal(true);
    }

    /// <summary>
    /// Child 0 of each tab button is its label Text and child 1 the selection marker. Show true
    /// gives size 28 with the marker shown; false gives size 24 with the marker hidden. Colours are
    /// written as 0–255 channels and divided by 255 into Unity's 0–1 range, for example 128/255 ≈
    /// 0.502.
    /// </summary>
    void RestOriginal(bool Show)
    {
        switch (CurrenTab)
        {
            case Mytab.ALL:
                if (Show)
                {
                    All_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    All_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128f, 131f, 255f) / 255f;
                    All_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    All_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    All_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101f, 130f, 127f, 255f) / 255f;
                    All_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;

            case Mytab.QCHOME:
                if (Show)
                {
                    Qhome_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    Qhome_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128f, 131f, 255f) / 255f;
                    Qhome_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    Qhome_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    Qhome_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101f, 130f, 127f, 255f) / 255f;
                    Qhome_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;

            case Mytab.QFRIEND:
                if (Show)
                {
                    Qfriend_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    Qfriend_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128f, 131f, 255f) / 255f;
                    Qfriend_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    Qfriend_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    Qfriend_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101f, 130f, 127f, 255f) / 255f;
                    Qfriend_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;

            case Mytab.PASSENGERFLOW:
                if (Show)
                {
                    Passengerflow_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    Passengerflow_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128f, 131f, 255f) / 255f;
                    Passengerflow_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    Passengerflow_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    Passengerflow_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101f, 130f, 127f, 255f) / 255f;
                    Passengerflow_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// The list must keep friends with the same initialsindex next to each other. The "#" header
    /// lands right only when every lettered group comes before the "?" entries, because its
    /// position is counted past all letter headers. With an empty list, the footer is the only row.
    /// </summary>
    void ReshScroviewContent(List<QiFriend> qiFriendlist)
    {
        if (qiFriendlist.Count != 0)
        {
            // Holds, in order, the friend-list indices where a new lettered group starts. Zero
            // marks an unused slot; that is safe because index 0 is never stored, since the first
            // friend's header is added separately.
            int[] mes = new int[26];
            AllData.Add(new AddressBookFriend.QiFriendData(qiFriendlist[0].nickName, qiFriendlist[0].id, qiFriendlist[0].buddyUserId,
                qiFriendlist[0].avatar, qiFriendlist[0].BeLongApp, qiFriendlist[0].StateofAdd, (value) => { AddFriend_Click(value); }));//加载首个数据并且手动添加

            // num counts the group starts stored in mes. num2 keeps the index where the "?" group
            // starts, and 0 means there is none.
            int num = 0;
            int num2 = 0;
            for (int i = 1; i < qiFriendlist.Count; i++)//从第二个开始判断加载
            {
                AllData.Add(new AddressBookFriend.QiFriendData(qiFriendlist[i].nickName, qiFriendlist[i].id, qiFriendlist[i].buddyUserId,
                    qiFriendlist[i].avatar, qiFriendlist[i].BeLongApp, qiFriendlist[i].StateofAdd, (value) => { AddFriend_Click(value); }));
                // A lettered friend starts a new group when its initialsindex differs from the
                // previous friend's.
                if (!qiFriendlist[i].InitialsWord.Equals("?") && qiFriendlist[i - 1].initialsindex != qiFriendlist[i].initialsindex)
                {
                    mes[num] = i;
                    num++;
                }
                // The num2 == 0 test keeps only the first "?" group start.
                if (qiFriendlist[i].InitialsWord.Equals("?") && qiFriendlist[i - 1].initialsindex != qiFriendlist[i].initialsindex && num2 == 0)
                {
                    num2 = i;
                }
            }

            // This header goes in at position 0 before any other insert, so every later position
            // is shifted by exactly one.
            if (!qiFriendlist[0].InitialsWord.Equals("?"))//对列表的首个数值判断是不是非单独的字符串
            {
                AllData.Insert(new AddressBookFriend.WordData(qiFriendlist[0].initialsword.ToString()), 0);
            }
            else
            {
                AllData.Insert(new AddressBookFriend.WordData("#"), 0);
            }

            // Example: friends A1, A2, B1, ?1 give mes[0]=2, num=1 and num2=3. After "A" is
            // inserted at 0, "B" goes in at 2+1+0=3, and "#" at 3+1+1=5, which gives A, A1, A2, B,
            // B1, #, ?1.
            for (int i = 0; i < mes.Length; i++)
            {
                if (mes[i] != 0)
                {
                    // The +1 skips the header at position 0, and +i skips the i letter headers
                    // already inserted ahead of this one.
                    AllData.Insert(new AddressBookFriend.WordData(qiFriendlist[mes[i]].initialsword.ToString()), mes[i] + 1 + i);
                }
            }

            if (num2 != 0)
            {
                // Placed past the first header and all num letter headers.
                AllData.Insert(new AddressBookFriend.WordData("#"), num2 + num + 1);
            }
        }
        // The footer is added even when the list is empty, and it is always the last row.
        AllData.Add(new AddressBookFriend.FloorData());
        // Makes the scroller ask again for count, sizes and views from the rebuilt AllData.
        Scroller.ReloadData();
    }

    /// <summary>
    /// Receives the id that a friend row passes to its callback and sends it as the message body.
    /// </summary>
    void AddFriend_Click(string id)
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("AddressBookFriendMediatoraddfriend_click", id, "AddressBookFriendMediator");
    }

    /// <summary>
    /// Tab handlers only dispatch a message; the highlight changes when ReshTab is called with that
    /// same name.
    /// </summary>
    void All_Click()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("AddressBookFriendMediatorall_click", null, "AddressBookFriendMediator");
    }

    void Qfriend_Click()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("AddressBookFriendMediatorqfriend_click", null, "AddressBookFriendMediator");
    }

    void Passengerflow_Click()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("AddressBookFriendMediatorpassengerflow_click", null, "AddressBookFriendMediator");
    }

    void Qhome_Click()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("AddressBookFriendMediatorqchome_click", null, "AddressBookFriendMediator");
    }

    void Search_Click()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("AddressBookFriendMediatorsearch_click", null, "AddressBookFriendMediator");
    }

    void Back_Click()
    {
        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("AddressBookFriendMediatorbackaddqifriend", null, "AddressBookFriendMediator");
    }
}
