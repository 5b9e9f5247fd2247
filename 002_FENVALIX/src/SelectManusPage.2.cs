/*
 * Shows list entries in an EnhancedScroller, up to three per row, and forwards each user action as
 * a message to SelectManusMediator. Awake finds the buttons, the scroller and three row prefabs,
 * and Start makes the page the scroller's delegate and wires each click. Records arrive through
 * Init (local sample data) or SetData (paged replies), and ReshListView groups them into rows of
 * up to three. The scroller then pulls those rows back through GetNumberOfCells and GetCellView.
 * When the last row comes into view, GetCellView asks for the next page. A page-1 reply clears the
 * rows, and any later page is appended.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using RALNOZA.Core.Manager.Resource;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using RALNOZA.Core.Manager;
using DG.Tweening;
using SelectManus;

public class SelectManusPage : UIViewBase, IEnhancedScrollerDelegate
{
    public const string NAME = "SelectManus";

    //返回按键
    private Button Back_Btn;

    private Button Delete_Btn;

    //Tab页面
    private Button All_Btn;

    private Button SendOut_Btn;

    private Button UnSend_Btn;

    private Button Enter_Btn;

    //搜索框
    private InputField Search_Input;

    /// <summary>
    /// Tab that currently has its label highlighted. RestOriginal reads it, so ReshTab clears the
    /// highlight before this field changes.
    /// </summary>
    private QFourDTab CurrenTab;

    //数据列表
    private SmallList<List<Data>> AllData;

    //滑动框
    private EnhancedScroller Scroller;

    private EnhancedScrollerCellView OneCell;

    private EnhancedScrollerCellView TwoCell;

    private EnhancedScrollerCellView ThreeCell;

    /// <summary>
    /// Row count at the time the last next-page request was sent. GetCellView asks for more only
    /// once the row count has grown past it, and SetData resets it to 0 on page 1.
    /// </summary>
    private int Count = 0;
    /// <summary>
    /// Largest number of entries per row. ReshListView splits records by this size, and GetCellView
    /// has a prefab only for rows of 1, 2 and 3 entries.
    /// </summary>
    private int RawCount = 3;

    public void Awake()
    {
        Back_Btn = transform.Find("Over/Back").GetComponent<Button>();
        Delete_Btn = transform.Find("Search/InputField/Delete").GetComponent<Button>();
        All_Btn = transform.Find("Tab/All").GetComponent<Button>();
        SendOut_Btn = transform.Find("Tab/SentOut").GetComponent<Button>();
        UnSend_Btn = transform.Find("Tab/UnSend").GetComponent<Button>();
        Enter_Btn = transform.Find("Over/Enter").GetComponent<Button>();
        Search_Input  = transform.Find("Search/InputField").GetComponent<InputField>();

        AllData = new SmallList<List<Data>>();
        Scroller = transform.Find("Content/QCList").GetComponent<EnhancedScroller>();

        // These are templates for scroller.GetCellView, which reuses or creates row cells from
        // them.
        OneCell = QCResourceManager.Load("Prefabs/SelectManus/OneItem").GetComponent<EnhancedScrollerCellView>();
        TwoCell = QCResourceManager.Load("Prefabs/SelectManus/TwoItem").GetComponent<EnhancedScrollerCellView>();
        ThreeCell = QCResourceManager.Load("Prefabs/SelectManus/ThreeItem").GetComponent<EnhancedScrollerCellView>();
    }

    public void Start()
    {
        // The scroller asks this page for the cell count, sizes and views, so the delegate must be
        // set before any ReloadData.
        Scroller.Delegate = this;

        if (Back_Btn != null)
        {
            Back_Btn.onClick.AddListener(() =>
                {
                    Back_Click();
                });
        }

        if (Delete_Btn != null)
        {
            Delete_Btn.onClick.AddListener(() =>
            {
                Delete_Click();
            });
        }

        if (All_Btn != null)
        {
            All_Btn.onClick.AddListener(() =>
                {
                    All_Click();
                });
        }

        if (SendOut_Btn != null)
        {
            SendOut_Btn.onClick.AddListener(() =>
                {
                    SendOut_Click();
                });
        }

        if (UnSend_Btn != null)
        {
            UnSend_Btn.onClick.AddListener(() =>
                {
                    UnSend_Click();
                });
        }

        if (Enter_Btn != null)
        {
            Enter_Btn.onClick.AddListener(() =>
                {
                    Enter_Click();
                });
        }
    }
    /// <summary>
    /// 页面初始化生命周期
    /// </summary>
    public override void Init()
    {
        // On first open the rows come from TSingleton<FakeData> and not from a server reply;
        // SetData later replaces them with the first real page.
        ReshListView(TSingleton<FakeData>.Instance.FourD());
    }

    /// <summary>
    /// 搜索框重置空白
    /// </summary>
    public void EmptySearch()
    {
        Search_Input.text = string.Empty;
    }

    public void ReshCollect()
    { 
    }

    /// <summary>
    /// 重置Tab旁边图片
    /// </summary>
    /// <param name="name"></param>
    public void ReshTab(string name)
    {
        // Clears the highlight on the tab that is active now. A name not handled below leaves that
        // tab cleared and CurrenTab unchanged.
        RestOriginal(false);
        switch (name)
        {
            case "SelectManusMediatorall_click":
                CurrenTab = QFourDTab.All;
                RestOriginal(true);
                break;
            // This misspelled name must match the string SendOut_Click dispatches, or the tab is
            // never highlighted.
            case "SelectManusMediatorsendout_clcik":
                CurrenTab = QFourDTab.SendOut;
                RestOriginal(true);
                break;
            case "SelectManusMediatorunsend_click":
                CurrenTab = QFourDTab.UnSend;
                RestOriginal(true);
                break;
            default:
                break;
        }
    }

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return AllData.Count;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        // Every row has the same fixed height, whatever its entry count.
        return 483f;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        // Example: with 4 rows and Count 0, showing row 3 sets Count to 4 and sends one request.
        // Showing row 3 again sends nothing until more rows arrive.
        if (dataIndex == AllData.Count - 1 && Count < AllData.Count)
        {
            Count = AllData.Count;

            ScrollerToDown();
        }

        Item Ci = null;

        // The row's entry count chooses the prefab. ReshListView only builds rows of 1 to RawCount
        // entries.
        if (AllData[dataIndex].Count == 1)
        {
            Ci = scroller.GetCellView(OneCell) as OneItem;
            Ci.name = "OneItem";
        }

        if (AllData[dataIndex].Count == 2)
        {
            Ci = scroller.GetCellView(TwoCell) as TwoItem;
            Ci.name = "TwoItem";
        }

        if (AllData[dataIndex].Count == 3)
        {
            Ci = scroller.GetCellView(ThreeCell) as ThreeItem;
            Ci.name = "ThreeItem";
        }

        Ci.SetData(AllData[dataIndex]);

        return Ci;
    }



    /// <summary>
    /// 更新数据
    /// </summary>
    /// <param name="data">Data.</param>
    public override void SetData(object data)
    {
        BackQFourDVO BackData = data as BackQFourDVO;
        // A later page is appended below the rows shown; page 1 (a new search or a cleared one)
        // replaces them.
        if (BackData.pageNo == 1)
        {
            AllData.Clear();
            // With Count back at 0, reaching the last row of the new list sends a page request
            // again.
            Count = 0;
        }
        ReshListView(BackData.records);
    }

    /// <summary>
    /// 更新循环滑动框数据
    /// </summary>
    /// <param name="datas">Datas.</param>
    private void ReshListView(List<FourDMessage> datas)
    {
        DebugConsole.Log(datas.Count);

        List<Data> newlist = null;

        for (int i = 0; i < datas.Count; i++)
        {
            // index is i modulo RawCount. With 7 records, i = 0, 3 and 6 give index 0 and open the
            // rows [0–2], [3–5] and [6]. index restarts at 0 on each call, so an appended page
            // always opens a new row, even when the last row holds fewer than three entries.
            int index = i - RawCount * (i / RawCount);

            if (index == 0)
            {
                newlist = new List<Data>();

                AllData.Add(newlist);
            }

            // Each entry is given Select_Click, which dispatches that entry to the mediator as
            // selectqc_click.
            QFourData data = new QFourData(datas[i].id, datas[i].coverUrl, datas[i].title,
                datas[i].isShared, datas[i].roomtype, datas[i].createTime, Select_Click);

            newlist.Add(data);
        }

        // Reloads and then restores the scroll position the list had before the append.
        float scrollPosition = Scroller.ScrollPosition;
        Scroller.ReloadData(0, true);
        Scroller.ScrollPosition = scrollPosition;
    }
    /// <summary>
    /// 重置按钮及图片
    /// </summary>
    /// <param name="Show">If set to <c>true</c> show.</param>
    private void RestOriginal(bool Show)
    {
        switch (CurrenTab)
        {
            case QFourDTab.All:
                if (Show)
                {
                    // Colour channels are written on a 0–255 scale and divided by 255 into Unity's
                    // 0–1 range. Child 0 is the label, and child 1 is shown only on the active
                    // tab.
                    All_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0f, 128f, 131f, 255f) / 255f;

                    All_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    All_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0f, 0f, 0f, 255f) / 255f;

                    All_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }

                break;
            case QFourDTab.SendOut:
                if (Show)
                {
                    SendOut_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0f, 128f, 131f, 255f) / 255f;

                    SendOut_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    SendOut_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0f, 0f, 0f, 255f) / 255f;

                    SendOut_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            case QFourDTab.UnSend:
                if (Show)
                {
                    UnSend_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0f, 128f, 131f, 255f) / 255f;

                    UnSend_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    UnSend_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0f, 0f, 0f, 255f) / 255f;

                    UnSend_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 返回按钮
    /// </summary>
    private void Back_Click()
    {
        // Each click handler only dispatches a named message to SelectManusMediator. The page
        // keeps no state for these actions.
        QCMessageManager.instance.Dispatch("SelectManusMediatorback_click", null, "SelectManusMediator");
    }

    /// <summary>
    /// 删除按钮
    /// </summary>
    private void Delete_Click()
    {
        QCMessageManager.instance.Dispatch("SelectManusMediatordelete_click", null, "SelectManusMediator");
    }

    /// <summary>
    /// 全部tab按钮
    /// </summary>
    private void All_Click()
    {
        QCMessageManager.instance.Dispatch("SelectManusMediatorall_click", null, "SelectManusMediator");
    }
    /// <summary>
    /// 已经发出的tab按钮
    /// </summary>
    private void SendOut_Click()
    {
        QCMessageManager.instance.Dispatch("SelectManusMediatorsendout_clcik", null, "SelectManusMediator");
    }
    /// <summary>
    /// 未发出的tab按钮
    /// </summary>
    private void UnSend_Click()
    {
        QCMessageManager.instance.Dispatch("SelectManusMediatorunsend_click", null, "SelectManusMediator");
    }

    private void Select_Click(QFourData data)
    {
        QCMessageManager.instance.Dispatch("SelectManusMediatorselectqc_click", data, "SelectManusMediator");
    }

    private void Enter_Click()
    {
        QCMessageManager.instance.Dispatch("SelectManusMediatorenter_click", null, "SelectManusMediator");
    }

    private void ScrollerToDown()
    {
        // Called from GetCellView when the last row comes into view, to ask the mediator for the
        // next page.
        QCMessageManager.instance.Dispatch("SelectManusMediatorupdatepage", null, "SelectManusMediator");
    }
}
