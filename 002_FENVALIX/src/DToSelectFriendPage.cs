/*
 * Shows the friend list as one scrolling column: a header row with an initial letter opens each
 * group of friends, and a footer row closes the list. The page also lets the user pick a friend or
 * switch tabs. Awake finds the buttons and scroller and loads the three row prefabs, and Start
 * uses those references to make this object the scroller's delegate and hook up the buttons. Init
 * asks AppProxy for the friends. SetData turns a QiFriendsVO into the flat row list AllData, and
 * the scroller then calls the three delegate methods to size and fill each row. Clicks are not
 * acted on here; they are only dispatched through QCMessageManager as messages addressed to
 * DToSelectFriendMediator.
 */
using System;
using System.Collections.Generic;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using UnityEngine;
using UnityEngine.UI;

public class DToSelectFriendPage : UIViewBase, IEnhancedScrollerDelegate
{
    public const string NAME = "DToSelectFriend";

    /// <summary>
    /// 全部数据
    /// </summary>
    private SmallList<DToSelectFriendFriend.Data> AllData;
    /// <summary>
    /// Maps each row's data to the cell view that GetCellView last filled for it. It is cleared
    /// together with AllData in SetData, so entries from an earlier list do not linger.
    /// </summary>
    private Dictionary<DToSelectFriendFriend.Data, DToSelectFriendFriend.Item> dic;
    /// <summary>
    /// The tab currently styled as selected; ReshTab unstyles it before changing it. Until a tab is
    /// chosen it holds the enum's default value.
    /// </summary>
    private Mytab CurrenTab;
    private EnhancedScroller Scroller;
    /// <summary>
    /// Row prefabs for header, friend and footer rows. GetCellView hands each one to the scroller
    /// to get a recycled or new view of that kind.
    /// </summary>
    private EnhancedScrollerCellView WordPrefab;
    private EnhancedScrollerCellView QiFriendPrefab;
    private EnhancedScrollerCellView FooterPrefab;

    private Button All_Btn;
    private Button Qfriend_Btn;
    private Button Passengerflow_Btn;
    private Button Qhome_Btn;
    private Button Serach_Btn;
    private Button Back_Btn;



    public DToSelectFriendPage() : base()
    {

    }
    public void Awake()
    {
        AllData = new SmallList<DToSelectFriendFriend.Data>();
        dic = new Dictionary<DToSelectFriendFriend.Data, DToSelectFriendFriend.Item>();
        // The Find paths are tied to the page hierarchy. A missing path makes Find return null and
        // the GetComponent call throw, while a missing Button component only leaves the field
        // null, which Start checks for.
        All_Btn = transform.Find("OverTitle/QfTab/All").GetComponent<Button>();
        Qfriend_Btn = transform.Find("OverTitle/QfTab/Qfriend").GetComponent<Button>();
        Passengerflow_Btn = transform.Find("OverTitle/QfTab/Passengerflow").GetComponent<Button>();
        Qhome_Btn = transform.Find("OverTitle/QfTab/Qhome").GetComponent<Button>();
        Serach_Btn = transform.Find("OverTitle/Search").GetComponent<Button>();
        Back_Btn = transform.Find("OverTitle/Title/Back").GetComponent<Button>();

        QiFriendPrefab = QCResourceManager.Load("Prefabs/DToSelectFriend/DToSelectFriendPfb").GetComponent<EnhancedScrollerCellView>();
        WordPrefab = QCResourceManager.Load("Prefabs/DToSelectFriend/WordPfb").GetComponent<EnhancedScrollerCellView>();
        FooterPrefab = QCResourceManager.Load("Prefabs/DToSelectFriend/FloorPfb").GetComponent<EnhancedScrollerCellView>();
        Scroller = transform.Find("CenterContect/QfList/Scroll View").GetComponent<EnhancedScroller>();



    }
    public void Start()
    {
        // The delegate must be set before any ReloadData call, since the scroller asks it for the
        // row count, sizes and views.
        Scroller.Delegate = this;
        if (All_Btn != null)
        {
            All_Btn.onClick.AddListener(() =>
            {
                All_Click();
            });
        }
        if (Qfriend_Btn != null)
        {
            Qfriend_Btn.onClick.AddListener(() =>
            {
                Qfriend_Click();
            });
        }
        if (Passengerflow_Btn != null)
        {
            Passengerflow_Btn.onClick.AddListener(() =>
            {
                Passengerflow_Click();
            });
        }
        if (Qhome_Btn != null)
        {
            Qhome_Btn.onClick.AddListener(() =>
            {
                Qhome_Click();
            });
        }
        if (Serach_Btn != null)
        {
            Serach_Btn.onClick.AddListener(() =>
            {
                Search_Click();
            });
        }

        if (Back_Btn != null)
        {
            Back_Btn.onClick.AddListener(() =>
            {
                Back_Click();
            });
        }
    }

    public override void Init()
    {
        DebugConsole.Log(11);
        // This only requests the friend list; it draws nothing and leaves AllData as it is.
        AppProxy.instance.Send_Qifriends();
    }

    /// <summary>
    /// 设置界面的数据
    /// </summary>
    /// <param name="data"></param>
    public override void SetData(object data)
    {
        // Both collections are emptied before rebuilding, so a second SetData never stacks rows on
        // top of the previous list; the scroller reuses the old cell views.
        if (AllData == null)
        {
            AllData = new SmallList<DToSelectFriendFriend.Data>();
        }
        //清除 AllData 和 dic
        if (AllData.Count > 0)
        {
            dic.Clear();
            AllData.Clear();
        }
        // data must be a QiFriendsVO: with any other type the as-cast yields null and reading
        // qifriendlist throws.
        QiFriendsVO FriendsData = data as QiFriendsVO;
        ReshScroviewContent(FriendsData.qifriendlist);//向AllData 添加 数据



    }
    #region EnScroViewDelateCode
    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        // Counts every row, including the letter headers and the footer, not just friends.
        return AllData.Count;
    }
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        // Heights are picked by row type: 133 for a friend, 36.9 for a letter header and 65.2 for
        // the footer. A row of any other type gets 0.
        float res = 0;
        if (AllData[dataIndex] is DToSelectFriendFriend.QiFriendData)
        {
            res = 133f;
        }
        else if (AllData[dataIndex] is DToSelectFriendFriend.WordData)
        {
            res = 36.9f;
        }
        else if (AllData[dataIndex] is DToSelectFriendFriend.FloorData)
        {
            res = 65.2f;
        }
        return res;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        // Any row that is neither a friend nor a header is drawn with the footer prefab, whereas
        // GetCellViewSize gives such a row height 0.
        DToSelectFriendFriend.Item item = null;
        if (AllData[dataIndex] is DToSelectFriendFriend.QiFriendData)
        {
            item = scroller.GetCellView(QiFriendPrefab) as DToSelectFriendFriend.DToSelectFriendFriendItem;
            // The recycled GameObject is renamed after the row type it now shows.
            item.name = "QiFriend";
        }
        else if (AllData[dataIndex] is DToSelectFriendFriend.WordData)
        {
            item = scroller.GetCellView(WordPrefab) as DToSelectFriendFriend.WordItem;
            item.name = "Word";
        }
        else
        {
            item = scroller.GetCellView(FooterPrefab) as DToSelectFriendFriend.FloorItem;
            item.name = "Floor";
        }
        item.SetData(AllData[dataIndex]);
        // Overwrites any earlier entry, so for each data object dic holds the view that was filled
        // last.
        dic[AllData[dataIndex]] = item;
        return item;
    }
    #endregion
    /// <summary>
    /// Restyling happens in two passes: the old CurrenTab is switched off, CurrenTab is set from
    /// the message name, and then the new tab is switched on. An unknown name leaves CurrenTab
    /// unchanged, so the same tab is turned off and on again.
    /// </summary>
    public void ReshTab(string name)
    {
        RestOriginal(false);

        switch (name)
        {
            case DToSelectFriendMediator.ALL_CLICK:
                CurrenTab = Mytab.ALL;
                break;
            case DToSelectFriendMediator.QCHOME_CLICK:
                CurrenTab = Mytab.QCHOME;
                break;
            case DToSelectFriendMediator.QFRIEND_CLICK:
                CurrenTab = Mytab.QFRIEND;
                break;
            case DToSelectFriendMediator.PASSENGERFLOW_CLICK:
                CurrenTab = Mytab.PASSENGERFLOW;
                break;

            default:
                break;
        }
        RestOriginal(true);
    }
    /// <summary>
    /// For the tab in CurrenTab, child 0 of the button is its label and child 1 is an object shown
    /// only while the tab is selected. Show=true sets size 28 and colour (0,128,131); false sets
    /// size 24 and colour (101,130,127).
    /// </summary>
    private void RestOriginal(bool Show)
    {
        switch (CurrenTab)
        {
            case Mytab.ALL:
                if (Show)//选中设为原来的 字体大小为28
                {
                    All_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    All_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0f / 255f, 128f / 255f, 131f / 255f, 255f / 255f);
                    All_Btn.transform.GetChild(1).gameObject.SetActive(true);

                }
                else//未选中设为24
                {
                    All_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    All_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101f / 255f, 130f / 255f, 127f / 255f, 255f / 255f);
                    All_Btn.transform.GetChild(1).gameObject.SetActive(false);

                }
                break;
            case Mytab.QCHOME:
                if (Show)//选中设为原来的 字体大小为28
                {
                    Qhome_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    Qhome_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0f / 255f, 128f / 255f, 131f / 255f, 255f / 255f);
                    Qhome_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else//未选中设为24
                {
                    Qhome_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    Qhome_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101f / 255f, 130f / 255f, 127f / 255f, 255f / 255f);
                    Qhome_Btn.transform.GetChild(1).gameObject.SetActive(false);


                }
                break;
            case Mytab.QFRIEND:
                if (Show)//选中设为原来的 字体大小为28
                {
                    Qfriend_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    Qfriend_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0f / 255f, 128f / 255f, 131f / 255f, 255f / 255f);
                    Qfriend_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else//未选中设为24
                {
                    Qfriend_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    Qfriend_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101f / 255f, 130f / 255f, 127f / 255f, 255f / 255f);
                    Qfriend_Btn.transform.GetChild(1).gameObject.SetActive(false);


                }
                break;
            case Mytab.PASSENGERFLOW:
                if (Show)//选中设为原来的 字体大小为28
                {
                    Passengerflow_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    Passengerflow_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0f / 255f, 128f / 255f, 131f / 255f, 255f / 255f);
                    Passengerflow_Btn.transform.GetChild(1).gameObject.SetActive(true);

                }
                else//未选中设为24
                {
                    Passengerflow_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    Passengerflow_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101f / 255f, 130f / 255f, 127f / 255f, 255f / 255f);
                    Passengerflow_Btn.transform.GetChild(1).gameObject.SetActive(false);

                }
                break;
            default:
                break;
        }

    }
    /// <summary>
    /// 刷新 列表内容
    /// </summary>
    /// <param name="qiFriendlist"></param>
    private void ReshScroviewContent(List<QiFriend> qiFriendlist)
    {
        // An empty list skips all grouping, so AllData ends up holding only the footer row.
        if (qiFriendlist.Count != 0)
        {
            // Stores the data indexes where a new lettered group starts. Index 0 is never stored,
            // so a zero slot means unused. Up to 26 group starts fit.
            int[] firstindex = new int[26];
            // Friend rows are added first, in list order, and headers are inserted among them
            // afterwards; this is why the header insert positions are shifted.
            AllData.Add(new DToSelectFriendFriend.QiFriendData(qiFriendlist[0].nickName, qiFriendlist[0].id, qiFriendlist[0].avatar, qiFriendlist[0].BeLongApp, SelectFriend_Click));
            int j = 0, count = 0;//j 计数 获取该大写字母的下标 count 记录以特殊符号开头的朋友的下标
            for (int i = 1; i < qiFriendlist.Count; i++)
            {
                AllData.Add(new DToSelectFriendFriend.QiFriendData(qiFriendlist[i].nickName, qiFriendlist[i].id, qiFriendlist[i].avatar, qiFriendlist[i].BeLongApp, SelectFriend_Click));
                // A new lettered group starts where initialsindex differs from the previous
                // friend's and the initial is not "?"; j counts such starts.
                if (!qiFriendlist[i].InitialsWord.Equals("?") && qiFriendlist[i - 1].initialsindex != qiFriendlist[i].initialsindex)
                {
                    firstindex[j] = i;
                    j = ++j;
                }
                // Only the first change into a "?" friend is kept, as the start of the "#" group.
                // Since i starts at 1, count==0 means none was found.
                if (qiFriendlist[i].InitialsWord.Equals("?") && qiFriendlist[i - 1].initialsindex != qiFriendlist[i].initialsindex && count == 0)
                {
                    count = i;
                }
            }
            // The first friend always gets a header at row 0, and that header is "#" if its
            // initial is "?".
            if (!qiFriendlist[0].InitialsWord.Equals("?"))
            {
                AllData.Insert(new DToSelectFriendFriend.WordData(qiFriendlist[0].initialsword + ""), 0);
            }
            else
            {
                AllData.Insert(new DToSelectFriendFriend.WordData("#"), 0);
            }
            // Each group start i moves right by one for the header at row 0 and by i for the
            // headers already inserted before it. Example: initials A, A, B, ? give
            // firstindex[0]=2 and count=3. The rows [F0,F1,F2,F3] become [A,F0,F1,F2,F3], then
            // [A,F0,F1,B,F2,F3] with B inserted at 2+1+0=3.
            for (int i = 0; i < firstindex.Length; i++)//每隔插入首字母
            {
                if (firstindex[i] != 0)
                {
                    AllData.Insert(new DToSelectFriendFriend.WordData(qiFriendlist[firstindex[i]].initialsword + ""), firstindex[i] + 1 + i);
                }
            }
            // The "#" header goes after the row-0 header and all j letter headers, which assumes
            // the "?" group comes after every lettered group. In the example it lands at 3+1+1=5,
            // giving [A,F0,F1,B,F2,#,F3].
            if (count != 0)
            {
                AllData.Insert(new DToSelectFriendFriend.WordData("#"), count + j + 1);
            }
        }
        // The footer is added even for an empty list, and the scroller is then reloaded from the
        // top.
        AllData.Add(new DToSelectFriendFriend.FloorData());//最后添加 底部 朋友 字体图标
        Scroller.ReloadData(0.0f, true);
    }
    #region 用户点击按钮的操作
    /// <summary>
    /// Passed into every friend row as its callback; it forwards the chosen friend's id to the
    /// mediator.
    /// </summary>
    private void SelectFriend_Click(string id)
    {
        QCMessageManager.instance.Dispatch(DToSelectFriendMediator.SELECTFRIEND_CLICK, id, "DToSelectFriendMediator");
    }
    private void All_Click()
    {
        QCMessageManager.instance.Dispatch(DToSelectFriendMediator.ALL_CLICK, null, "DToSelectFriendMediator");
    }
    private void Qfriend_Click()
    {
        QCMessageManager.instance.Dispatch(DToSelectFriendMediator.QFRIEND_CLICK, null, "DToSelectFriendMediator");
    }
    private void Passengerflow_Click()
    {
        QCMessageManager.instance.Dispatch(DToSelectFriendMediator.PASSENGERFLOW_CLICK, null, "DToSelectFriendMediator");
    }
    private void Qhome_Click()
    {
        QCMessageManager.instance.Dispatch(DToSelectFriendMediator.QCHOME_CLICK, null, "DToSelectFriendMediator");
    }
    private void Search_Click()
    {
        QCMessageManager.instance.Dispatch("DToSelectFriendMediatorsearch_click", null, "DToSelectFriendMediator");
    }
    //返回 回到添加朋友界面
    private void Back_Click()
    {
        QCMessageManager.instance.Dispatch(DToSelectFriendMediator.BACK, null, "DToSelectFriendMediator");
    }

    #endregion
}
