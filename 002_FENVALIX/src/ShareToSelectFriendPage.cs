/*
 * Shows a scrollable friend list grouped under letter headers, with four filter tabs plus search
 * and back buttons. Awake finds the buttons and the scroller and loads the three cell prefabs.
 * Start makes this page the scroller's delegate and wires each button to dispatch a
 * ShareToSelectFriendMediator notification whose type is that mediator's NAME. Data comes back
 * through SetData: it clears AllData and dic, then ReshScroviewContent rebuilds AllData as friend
 * rows, inserted header rows and one footer and reloads the scroller. The scroller then pulls
 * counts, sizes and cells from the delegate methods.
 */
using System;
using System.Collections.Generic;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using RALNOZA.Core.Manager.Resource;
using UnityEngine;
using UnityEngine.UI;
using RALNOZA.Core.Manager;
/// <summary>
/// ALL is the zero value, so CurrenTab starts on ALL before any tab is clicked.
/// </summary>
public enum Mytab
{
    ALL,
    QCHOME,
    QFRIEND,
    PASSENGERFLOW
}
// 分享给好友的View;
public class ShareToSelectFriendPage : UIViewBase, IEnhancedScrollerDelegate
{
    /// <summary>
    /// This page name differs from the mediator's NAME, which is the type the click handlers below
    /// send.
    /// </summary>
    public new const string NAME = "ShareToSelectFriend";
    //ScrollView,所有数据;
    SmallList<ShareToSelectFriend.Data> AllData;
    //数据对应Item的字典;
    Dictionary<ShareToSelectFriend.Data, ShareToSelectFriend.Item> dic;
    //当前选中Tab;
    Mytab CurrenTab;

    /// <summary>
    /// The three cell prefabs are loaded in Awake; GetCellView chooses one by the runtime type of
    /// each AllData entry.
    /// </summary>
    EnhancedScroller Scroller;
    EnhancedScrollerCellView WordPrefab, QiFriendPrefab, FooterPrefab;
    Button All_Btn, Qfriend_Btn, Passengerflow_Btn, Qhome_Btn, Serach_Btn, Back_Btn;
    public ShareToSelectFriendPage() : base()
    {
    }
    /// <summary>
    /// The transform paths must exist under this object, because GetComponent is called directly on
    /// each Find result.
    /// </summary>
    public void Awake()
    {
        AllData = new SmallList<ShareToSelectFriend.Data>();
        dic = new Dictionary<ShareToSelectFriend.Data, ShareToSelectFriend.Item>();
        All_Btn = transform.Find("OverTitle/QfTab/All").GetComponent<Button>();
        Qfriend_Btn = transform.Find("OverTitle/QfTab/Qfriend").GetComponent<Button>();
        Passengerflow_Btn = transform.Find("OverTitle/QfTab/Passengerflow").GetComponent<Button>();
        Qhome_Btn = transform.Find("OverTitle/QfTab/Qhome").GetComponent<Button>();
        Serach_Btn = transform.Find("OverTitle/Search").GetComponent<Button>();
        Back_Btn = transform.Find("OverTitle/Title/Back").GetComponent<Button>();
        QiFriendPrefab = QCResourceManager.Load("Prefabs/ShareToSelectFriend/ShareToSelectFriendPfb").GetComponent<EnhancedScrollerCellView>();
        WordPrefab = QCResourceManager.Load("Prefabs/ShareToSelectFriend/WordPfb").GetComponent<EnhancedScrollerCellView>();
        FooterPrefab = QCResourceManager.Load("Prefabs/ShareToSelectFriend/FloorPfb").GetComponent<EnhancedScrollerCellView>();

        Scroller = transform.Find("CenterContect/QfList/Scroll View").GetComponent<EnhancedScroller>();
    }
    public void Start()
    {
        // Setting the delegate makes the scroller call GetNumberOfCells, GetCellViewSize and
        // GetCellView on this page.
        this.Scroller.Delegate = this;
        // A missing button simply gets no listener; each listener dispatches through
        // QCMessageManager for the mediator to handle.
        if (All_Btn != null)
        {
            All_Btn.onClick.AddListener(() => All_Click());
        }
        if (Qfriend_Btn != null)
        {
            Qfriend_Btn.onClick.AddListener(() => Qfriend_Click());
        }
        if (Passengerflow_Btn != null)
        {
            Passengerflow_Btn.onClick.AddListener(() => Passengerflow_Click());
        }
        if (Qhome_Btn != null)
        {
            Qhome_Btn.onClick.AddListener(() => Qhome_Click());
        }
        if (Serach_Btn != null)
        {
            Serach_Btn.onClick.AddListener(() => Search_Click());
        }
        if (Back_Btn != null)
        {
            Back_Btn.onClick.AddListener(() => Back_Click());
        }
    }

    /// <summary>
    /// Only sends the request; the list is built later, when the mediator calls SetData on
    /// DATA_CHANGE.
    /// </summary>
    public override void Init()
    {
        AppProxy.instance.Send_Qifriends();
    }

    /// <summary>
    /// The data is cleared before the rebuild, so a refresh never appends to or mixes with the
    /// previous list; the scroller reuses the old cells.
    /// </summary>
    public override void SetData(object data)
    {
        //重置ScrollView，以及list;
        if (AllData == null)
        {
            AllData = new SmallList<ShareToSelectFriend.Data>();
        }
        // Both AllData and the data-to-item map are emptied together, so dic never holds entries
        // from an earlier list.
        if (AllData.Count > 0)
        {
            dic.Clear();
            AllData.Clear();

        }
        //这里接受的数据属于网络获取;
        QiFriendsVO shareToSelectFriendVO = data as QiFriendsVO;
        // data must be a QiFriendsVO; its qifriendlist is turned into rows.
        ReshScroviewContent(shareToSelectFriendVO.qifriendlist);
    }
    #region Scroller
    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        // The count includes header rows and the footer, not just friends, so an empty friend list
        // still gives 1.
        return AllData.Count;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        // Heights follow the entry type: a friend row is 133, a letter header 36.9 and the footer
        // 65.2; any other type gets 0.
        float cellSize = 0.0f;
        if (AllData[dataIndex] is ShareToSelectFriend.QiFriendData)
        {
            cellSize = 133f;
        }
        else if (AllData[dataIndex] is ShareToSelectFriend.WordData)
        {
            cellSize = 36.9f;
        }
        else if (AllData[dataIndex] is ShareToSelectFriend.FloorData)
        {
            cellSize = 65.2f;
        }
        return cellSize;
    }
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        ShareToSelectFriend.Item item;
        // Any entry that is neither a friend nor a header is drawn with the footer prefab.
        if (AllData[dataIndex] is ShareToSelectFriend.QiFriendData)
        {
            item = scroller.GetCellView(QiFriendPrefab) as ShareToSelectFriend.ShareToSelectFriendItem;
            item.name = "QiFriend";
        }
        else if (AllData[dataIndex] is ShareToSelectFriend.WordData)
        {
            item = scroller.GetCellView(WordPrefab) as ShareToSelectFriend.WordItem;
            item.name = "Word";
        }
        else
        {
            item = scroller.GetCellView(FooterPrefab) as ShareToSelectFriend.FloorItem;
            item.name = "Floor";
        }

        item.SetData(AllData[dataIndex]);
        // The map keeps the item that last showed each data entry, overwritten whenever the
        // scroller reuses a cell.
        dic[AllData[dataIndex]] = item;
        return item;
    }
    #endregion
    //简单花样选择Tab;
    public void ReshTab(string name)
    {
        // The old tab is unstyled before CurrenTab changes and the new one is styled after; an
        // unknown name leaves CurrenTab as it was, so that tab is just restyled.
        RestOriginal(false);
        switch (name)
        {
            case ShareToSelectFriendMediator.ALL_CLICK:
                CurrenTab = Mytab.ALL;
                break;
            case ShareToSelectFriendMediator.QCHOME_CLICK:
                CurrenTab = Mytab.QCHOME;
                break;
            case ShareToSelectFriendMediator.QFRIEND_CLICK:
                CurrenTab = Mytab.QFRIEND;
                break;
            case ShareToSelectFriendMediator.PASSENGERFLOW_CLICK:
                CurrenTab = Mytab.PASSENGERFLOW;
                break;
        }
        RestOriginal(true);
    }
    //根据不同Tab选中修改;
    private void RestOriginal(bool Show)
    {
        // Selected tabs get font 28, the highlight colour and child 1 shown; unselected ones get
        // font 24, the dim colour and child 1 hidden, so child 0 must be the Text and child 1 the
        // marker.
        switch (CurrenTab)
        {
            case Mytab.ALL:
                if (Show)
                {
                    //设置文字颜色更改
                    All_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    // Dividing by 255f turns byte channels into Unity's 0–1 range, e.g.
                    // (0,128,131,255) becomes about (0, 0.502, 0.514, 1).
                    All_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128, 131, 255) / 255f;
                    //获取Key节点,并且打开
                    All_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    //设置文字颜色更改
                    All_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    All_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101, 130, 127, 255) / 255f;
                    All_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            case Mytab.QCHOME:
                if (Show)
                {
                    //设置文字颜色更改
                    Qhome_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    Qhome_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128, 131, 255) / 255f;
                    //获取Key节点,并且打开
                    Qhome_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    //设置文字颜色更改
                    Qhome_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    Qhome_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101, 130, 127, 255) / 255f;
                    Qhome_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            case Mytab.QFRIEND:
                if (Show)
                {
                    //设置文字颜色更改
                    Qfriend_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    Qfriend_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128, 131, 255) / 255f;
                    //获取Key节点,并且打开
                    Qfriend_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    //设置文字颜色更改
                    Qfriend_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    Qfriend_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101, 130, 127, 255) / 255f;
                    Qfriend_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            case Mytab.PASSENGERFLOW:
                if (Show)
                {
                    //设置文字颜色更改
                    Passengerflow_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    Passengerflow_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128, 131, 255) / 255f;
                    //获取Key节点,并且打开
                    Passengerflow_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    //设置文字颜色更改
                    Passengerflow_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    Passengerflow_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101, 130, 127, 255) / 255f;
                    Passengerflow_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
        }
    }
    //刷新具体的数据;
    private void ReshScroviewContent(List<QiFriend> qiFriendlist)
    {
        // Friend rows are appended first and header rows inserted afterwards, so the list is
        // expected to be grouped by initialsindex with the "?" friends after the lettered ones.
        if (qiFriendlist.Count != 0)
        {
            // Holds the list index of each friend that starts a new lettered group; indices start
            // at 1, so 0 marks an unused slot, with room for 26 groups.
            int[] WordSet = new int[26];


            // The first friend is added outside the loop because the loop compares each friend
            // with the one before it.
            AllData.Add(new ShareToSelectFriend.QiFriendData(qiFriendlist[0].nickName,
                     qiFriendlist[0].id,
                    qiFriendlist[0].avatar,
                     qiFriendlist[0].BeLongApp,
            (string id) => { SelectFriend_Click(id); }));
            int f = 0;
            int c = 0;
            for (int i = 1; i < qiFriendlist.Count; i++)
            {
                AllData.Add(new ShareToSelectFriend.QiFriendData(qiFriendlist[i].nickName,
                    qiFriendlist[i].id,
                    qiFriendlist[i].avatar,
                         qiFriendlist[i].BeLongApp,
                (string id) => { SelectFriend_Click(id); }));
                // A lettered friend whose initialsindex differs from the previous friend's starts
                // a new group and gets its header later.
                if (!qiFriendlist[i].InitialsWord.Equals("?") && qiFriendlist[i - 1].initialsindex != qiFriendlist[i].initialsindex)
                {
                    WordSet[f] = i;
                    f++;
                }
                // Only the first boundary into the "?" friends is kept, because c is set just
                // while it is still 0.
                if (qiFriendlist[i].InitialsWord.Equals("?") && qiFriendlist[i - 1].initialsindex != qiFriendlist[i].initialsindex && c == 0)
                {
                    c = i;
                }
            }
            //第一个;
            if (!qiFriendlist[0].InitialsWord.Equals("?"))
                AllData.Insert(new ShareToSelectFriend.WordData((qiFriendlist[0].initialsword).ToString()), 0);
            else
                AllData.Insert(new ShareToSelectFriend.WordData("#"), 0);
            // The first group's header is already at 0, so each later header goes to WordSet[i] +
            // 1 + i to allow for it and the i headers before it; for A,A,B,C, WordSet is [2,3],
            // B's header lands at 3 and C's at 5.
            for (int i = 0; i < WordSet.Length; i++)
            {
                if (WordSet[i] != 0)
                    AllData.Insert(new ShareToSelectFriend.WordData((qiFriendlist[WordSet[i]].initialsword).ToString()), WordSet[i] + 1 + i);
            }
            // The "#" header goes after all f inserted letter headers plus the first header, hence
            // c + f + 1.
            if (c != 0)
            {
                AllData.Insert(new ShareToSelectFriend.WordData("#"), c + f + 1);
            }
        }
        // The footer is appended even for an empty friend list, then the scroller re-queries every
        // delegate method.
        AllData.Add(new ShareToSelectFriend.FloorData());
        Scroller.ReloadData();
    }

    //点击实现SelectPanel面板;
    private void SelectFriend_Click(string id)
    {
        // The id travels as the body, and the mediator forwards it unchanged to the command.
        QCMessageManager.instance.Dispatch(ShareToSelectFriendMediator.SELECTFRIEND_CLICK, id, ShareToSelectFriendMediator.NAME);//传递添加好友ID
    }
    /// <summary>
    /// Each click handler dispatches its constant with no body and the mediator's NAME as type.
    /// </summary>
    private void All_Click()
    {
        QCMessageManager.instance.Dispatch(ShareToSelectFriendMediator.ALL_CLICK, null, ShareToSelectFriendMediator.NAME);
    }
    private void Qfriend_Click()
    {
        QCMessageManager.instance.Dispatch(ShareToSelectFriendMediator.QFRIEND_CLICK, null, ShareToSelectFriendMediator.NAME);
    }
    private void Passengerflow_Click()
    {
        QCMessageManager.instance.Dispatch(ShareToSelectFriendMediator.PASSENGERFLOW_CLICK, null, ShareToSelectFriendMediator.NAME);
    }
    private void Qhome_Click()
    {
        QCMessageManager.instance.Dispatch(ShareToSelectFriendMediator.QCHOME_CLICK, null, ShareToSelectFriendMediator.NAME);
    }
    private void Search_Click()
    {
        QCMessageManager.instance.Dispatch(ShareToSelectFriendMediator.SEARCH_CLICK, null, ShareToSelectFriendMediator.NAME);
    }
    private void Back_Click()
    {
        QCMessageManager.instance.Dispatch(ShareToSelectFriendMediator.BACK, null, ShareToSelectFriendMediator.NAME);
    }
}
