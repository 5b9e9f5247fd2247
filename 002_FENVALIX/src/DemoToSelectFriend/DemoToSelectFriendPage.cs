/*
 * Shows a scrolling friend list grouped under letter headers, with four filter tabs, a search
 * button and a back button. Awake finds the buttons and the scroller and loads the three cell
 * prefabs, and Start then hooks up the buttons and makes the page the scroller's delegate. Clicks
 * only dispatch QCMessageManager messages named by DemoToSelectFriendMediator constants. The
 * resulting friend list comes back through SetData, which rebuilds AllData as header, friend and
 * footer rows and reloads the scroller. The scroller then pulls row counts, heights and cell views
 * from the delegate methods, all read from AllData by index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using DG.Tweening;

namespace DemoToSelectFriend
{
    /// <summary>
    /// Demo选择好友页面
    /// </summary>
    public class DemoToSelectFriendPage : UIViewBase, IEnhancedScrollerDelegate
    {
        #region 参数
        public const string NAME = "DemoToSelectFriend";
        /// <summary>
        /// 所有数据
        /// </summary>
        private SmallList<Data> AllData;
        /// <summary>
        /// 字典数据
        /// </summary>
        private Dictionary<Data, Item> dic;
        /// <summary>
        /// 用于监听当前按钮状态
        /// </summary>
        private Mytab CurrenTab;
        /// <summary>
        /// 滚动视窗
        /// </summary>
        private EnhancedScroller Scroller;
        /// <summary>
        /// 预制体
        /// </summary>
        private EnhancedScrollerCellView WordPrefab;
        /// <summary>
        /// Template for friend rows; FooterPrefab below is the template for the closing row. Like
        /// WordPrefab, both are handed to the scroller so it can recycle cells of each kind.
        /// </summary>
        private EnhancedScrollerCellView QiFriendPrefab;
        private EnhancedScrollerCellView FooterPrefab;
        /// <summary>
        /// Qi列表
        /// </summary>
        private Button All_Btn;
        /// <summary>
        /// Qi好友
        /// </summary>
        private Button Qfriend_Btn;
        /// <summary>
        /// 客流
        /// </summary>
        private Button Passengerflow_Btn;
        /// <summary>
        /// Qi之家
        /// </summary>
        private Button Qhome_Btn;
        /// <summary>
        /// 搜索
        /// </summary>
        private Button Serach_Btn;
        /// <summary>
        /// 返回按钮
        /// </summary>
        private Button Back_Btn;



        #endregion

        #region 暴露方法
        /// <summary>
        /// Runs before Start, so every field that Start and the delegate methods use exists by
        /// then. The hierarchy paths and Prefabs paths must match the page and resources, since
        /// Find, Load and GetComponent are used without checks here.
        /// </summary>
        public void Awake()
        {
            AllData = new SmallList<Data> ();
            dic = new Dictionary<Data, Item> ();
            All_Btn = transform.Find("OverTitle/QfTab/All").GetComponent<Button>();
            Qfriend_Btn = transform.Find("OverTitle/QfTab/Qfriend").GetComponent<Button>();
            Passengerflow_Btn = transform.Find("OverTitle/QfTab/Passengerflow").GetComponent<Button>();
            Qhome_Btn = transform.Find("OverTitle/QfTab/Qhome").GetComponent<Button>();
            Serach_Btn = transform.Find("OverTitle/Search").GetComponent<Button>();
            Back_Btn = transform.Find("OverTitle/Title/Back").GetComponent<Button>();
            QiFriendPrefab = RALNOZA.Core.Manager.Resource.QCResourceManager.Load("Prefabs/DemoToSelectFriend/DemoToSelectFriendPfb").GetComponent<EnhancedScrollerCellView>();
            WordPrefab = RALNOZA.Core.Manager.Resource.QCResourceManager.Load("Prefabs/DemoToSelectFriend/WordPfb").GetComponent<EnhancedScrollerCellView>();
            FooterPrefab = RALNOZA.Core.Manager.Resource.QCResourceManager.Load("Prefabs/DemoToSelectFriend/FloorPfb").GetComponent<EnhancedScrollerCellView>();
            Scroller = transform.Find("CenterContect/QfList/Scroll View").GetComponent<EnhancedScroller>();
        }

        /// <summary>
        /// Setting the delegate here, after Awake has found Scroller, lets the scroller query the
        /// row methods below. Each button gets a listener only if it was found, and every listener
        /// just forwards to a private dispatch method.
        /// </summary>
        public void Start()
        {
            Scroller.Delegate = this;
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
        /// Only calls AppProxy.instance.Send_Qifriends; the rows themselves are filled later
        /// through SetData.
        /// </summary>
        public override void Init()
        {
            AppProxy.instance.Send_Qifriends();
        }

        /// <summary>
        /// Expects a QiFriendsVO. Old rows are dropped before the new list is built, so tab
        /// switches replace the list rather than add to it; the scroller reuses the old cells.
        /// </summary>
        public override void SetData(object data)
        {
            if (AllData == null)
            {
                AllData = new SmallList<Data>();
            }
            // Both collections are emptied together, so dic keeps no entries for rows that have
            // left AllData.
            if (AllData.Count > 0)
            {
                dic.Clear ();
                AllData.Clear();
            }
            // vo.qifriendlist goes to ReshScroviewContent, which adds all rows and triggers the
            // reload.
            QiFriendsVO vo = data as QiFriendsVO;
            ReshScroviewContent(vo.qifriendlist);
        }
        #endregion

        #region 滚动视图代理
        /// <summary>
        /// Counts header and footer rows as well as friends, so an empty friend list still yields 1
        /// row.
        /// </summary>
        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return AllData.Count;
        }

        /// <summary>
        /// Row heights by type: 133 for a friend, 36.9 for a letter header and 65.2 for the footer.
        /// Any other Data type gets 0. The scroller lays out rows from these values.
        /// </summary>
        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            float result=0;
            if(AllData[dataIndex] is QiFriendData)
            {
                result = 133;
            }
            else if(AllData[dataIndex] is WordData)
            {
                result = 36.9f;
            }
            else if(AllData[dataIndex] is FloorData)
            {
                result = 65.2f;
            }
            return result;
        }

        /// <summary>
        /// Picks the prefab by row type so the scroller can hand back a recycled cell of that kind.
        /// It then renames the cell, binds the row's data and records the cell in dic against that
        /// data. Rows that are neither friends nor headers fall through to the footer prefab.
        /// </summary>
        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            Item cellView;
            if (AllData[dataIndex] is QiFriendData)
            {
                cellView = scroller.GetCellView(QiFriendPrefab) as DemoToSelectFriendFriendItem;
                cellView.name = "QiFriend";
            }
            else if (AllData[dataIndex] is WordData)
            {
                cellView = scroller.GetCellView(WordPrefab) as WordItem;
                cellView.name = "Word";
            }
            else
            {
                cellView = scroller.GetCellView(FooterPrefab) as FloorItem;
                cellView.name = "Floor";
            }
            cellView.SetData(AllData[dataIndex]);
            dic[AllData[dataIndex]] = cellView;
            return cellView;
        }
        #endregion

        #region 自定义方法
        /// <summary>
        /// 更改tab按钮的状态
        /// </summary>
        public void ReshTab(string name)
        {
            // Restyles the current tab as unselected first, then switches CurrenTab and styles the
            // new tab as selected. A name that matches no tab leaves CurrenTab unchanged, so the
            // same tab is reset and then styled as selected again.
            RestOriginal(false);
            switch (name)
            {
                case DemoToSelectFriendMediator.ALL_CLICK:
                    CurrenTab = Mytab.ALL;
                    break;
                case DemoToSelectFriendMediator.QCHOME_CLICK:
                    CurrenTab = Mytab.QCHOME;
                    break;
                case DemoToSelectFriendMediator.QFRIEND_CLICK:
                    CurrenTab = Mytab.QFRIEND;
                    break;
                case DemoToSelectFriendMediator.PASSENGERFLOW_CLICK:
                    CurrenTab = Mytab.PASSENGERFLOW;
                    break;
                default:
                    break;
            }
            RestOriginal(true);
        }
        /// <summary>
        /// 恢复原样或变样
        /// </summary>
        private void RestOriginal(bool Show)
        {
            // Each tab button is expected to have a Text as child 0 and an indicator object as
            // child 1. Selected means font 28 with the indicator shown; unselected means font 24
            // with the indicator hidden.
            switch (CurrenTab)
            {
                case Mytab.ALL:
                    if (Show)
                    {
                        All_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                        // Channels are given from 0 to 255 and divided by 255 into Unity's 0 to 1
                        // range, so 128 becomes about 0.502 and alpha 255 becomes 1.
                        All_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128, 131, 255) / 255;
                        All_Btn.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        All_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                        All_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101, 130, 127, 255) / 255;
                        All_Btn.transform.GetChild(1).gameObject.SetActive(false);
                    }
                    break;
                case Mytab.QCHOME:
                    if (Show)
                    {
                        Qhome_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                        Qhome_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128, 131, 255) / 255;
                        Qhome_Btn.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        Qhome_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                        Qhome_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101, 130, 127, 255) / 255;
                        Qhome_Btn.transform.GetChild(1).gameObject.SetActive(false);
                    }
                    break;
                case Mytab.QFRIEND:
                    if (Show)
                    {
                        Qfriend_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                        Qfriend_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128, 131, 255) / 255;
                        Qfriend_Btn.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        Qfriend_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                        Qfriend_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101, 130, 127, 255) / 255;
                        Qfriend_Btn.transform.GetChild(1).gameObject.SetActive(false);
                    }
                    break;
                case Mytab.PASSENGERFLOW:
                    if (Show)
                    {
                        Passengerflow_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                        Passengerflow_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128, 131, 255) / 255;
                        Passengerflow_Btn.transform.GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        Passengerflow_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                        Passengerflow_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101, 130, 127, 255) / 255;
                        Passengerflow_Btn.transform.GetChild(1).gameObject.SetActive(false);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 重新加载数据
        /// </summary>
        /// <param name="qiFriendlist"></param>
        private void ReshScroviewContent(List<QiFriend> qiFriendlist)
        {
            // With an empty list no headers are built, and only the footer row below is added.
            if (qiFriendlist.Count!=0)
            {
                // Fixed-size store of the positions where a new lettered group starts. A value of
                // 0 means unused, since the loop starts at 1 and never records position 0; the
                // first friend is covered by the row-0 header instead.
                int[] indexs = new int[26];
                // Friend rows are added first, in list order and without headers; headers are
                // inserted afterwards at shifted positions.
                AllData.Add(new QiFriendData(qiFriendlist[0].nickName, qiFriendlist[0].id, qiFriendlist[0].avatar, qiFriendlist[0].BeLongApp, SelectFriend_Click));
                int j = 0;
                int p = 0;
                for (int i = 1; i < qiFriendlist.Count; i++)
                {
                    AllData.Add(new QiFriendData(qiFriendlist[i].nickName, qiFriendlist[i].id, qiFriendlist[i].avatar, qiFriendlist[i].BeLongApp, SelectFriend_Click));
                    // A friend whose InitialsWord isn't "?" and whose initialsindex differs from
                    // the previous friend's starts a new lettered group; j counts these groups.
                    if (!qiFriendlist[i].InitialsWord.Equals("?")&& qiFriendlist[i - 1].initialsindex != qiFriendlist[i].initialsindex)
                    {
                        indexs[j] = i;
                        j++;
                    }
                    // p keeps only the first position where a "?" friend starts a new group, so
                    // all "?" friends share one "#" header; 0 means none was found.
                    if (qiFriendlist[i].InitialsWord.Equals("?") && qiFriendlist[i - 1].initialsindex != qiFriendlist[i].initialsindex&&p==0)
                    {
                        p = i;
                    }
                }
                // The first friend always gets a header at row 0: its own letter, or "#" when its
                // InitialsWord is "?".
                if (!qiFriendlist[0].InitialsWord.Equals("?"))
                {
                    AllData.Insert(new WordData(qiFriendlist[0].initialsword.ToString()), 0);
                }
                else
                {
                    AllData.Insert(new WordData("#"), 0);
                }
                for (int i = 0; i < indexs.Length; i++)
                {
                    if (indexs[i] != 0)
                    {
                        // Each earlier insert shifts later rows by one, so the offset is +1 for
                        // the row-0 header and +i for the i headers already inserted. For example,
                        // friends A1, A2 and B1 give indexs[0] = 2, so the B header lands at 2 + 1
                        // + 0 = 3 and the rows read A, A1, A2, B, B1.
                        AllData.Insert(new WordData(qiFriendlist[indexs[i]].initialsword.ToString()), indexs[i] + 1+i );
                    }
                }
                if (p!=0)
                {
                    // The offset counts the row-0 header and all j letter headers. For example,
                    // A1, A2, B1, ?1 gives p = 3 and j = 1, so "#" is inserted at 5 and the rows
                    // read A, A1, A2, B, B1, #, ?1.
                    AllData.Insert(new WordData("#"), p +j+1);
                }
            }
            // The footer row is always last, whatever the list held. ReloadData then makes the
            // scroller query the delegate methods again.
            AllData.Add(new FloorData());
            Scroller.ReloadData();

        }
        /// <summary>
        /// 选择好友事件
        /// </summary>
        private void SelectFriend_Click(string id)
        {
            // Passed into every QiFriendData so a friend cell can report its id; the id travels as
            // the message body.
            RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(DemoToSelectFriendMediator.SELECTFRIEND_CLICK, id, DemoToSelectFriendMediator.NAME);
        }
        /// <summary>
        /// QI列表
        /// </summary>
        private void All_Click()
        {
            // The four tab handlers differ only in the message name and send no body. Tab styling
            // is not changed here; ReshTab does that when it is called.
            RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(DemoToSelectFriendMediator.ALL_CLICK, null, DemoToSelectFriendMediator.NAME);
        }
        /// <summary>
        /// Qi好友
        /// </summary>
        private void Qfriend_Click()
        {
            RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(DemoToSelectFriendMediator.QFRIEND_CLICK, null, DemoToSelectFriendMediator.NAME);
        }
        /// <summary>
        /// 客流
        /// </summary>
        private void Passengerflow_Click()
        {
            RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(DemoToSelectFriendMediator.PASSENGERFLOW_CLICK, null, DemoToSelectFriendMediator.NAME);
        }
        /// <summary>
        /// Qi之家
        /// </summary>
        private void Qhome_Click()
        {
            RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(DemoToSelectFriendMediator.QCHOME_CLICK, null, DemoToSelectFriendMediator.NAME);
        }
        /// <summary>
        /// 搜索
        /// </summary>
        private void Search_Click()
        {
            // Like the tab handlers, search and back send no body; only the message name tells
            // them apart.
            RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(DemoToSelectFriendMediator.SEARCH_CLICK, null, DemoToSelectFriendMediator.NAME);
        }

        /// <summary>
        /// 返回
        /// </summary>
        private void Back_Click()
        {
            RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch(DemoToSelectFriendMediator.BACK, null, DemoToSelectFriendMediator.NAME);
        }
        #endregion
    }
}
