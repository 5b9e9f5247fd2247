/*
 * Shows a pageable grid of four-D items to pick from, three per row, in an EnhancedScroller whose
 * delegate is this page. Button clicks and item picks are dispatched through QCMessageManager with
 * SelectQFourDMediator's names, and that mediator calls back into Init, ReshTab, EmptySearch and
 * SetData. Loaded records collect in TotalData, and each load rebuilds AllData, the rows the
 * scroller shows. Idlist keeps the picked ids across reloads so items come back marked. Showing
 * the last row asks for the next page once per growth of TotalData.
 */
using System.Collections.Generic;
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using UnityEngine.Events;
using UnityEngine.UI;
using EnhancedUI;
using RALNOZA.Core.Manager.Resource;
using RALNOZA.Core.Manager;
using SelectQFourD;

/// <summary>
/// 选择家庭四D
/// </summary>
public class SelectQFourDPage : UIViewBase, IEnhancedScrollerDelegate
{
    public new const string NAME = "SelectQFourD";

    /// <summary>
    /// 返回按钮
    /// </summary>
    private Button Back_Btn;
    /// <summary>
    /// 搜索删除按钮
    /// </summary>
    private Button Delete_Btn;
    /// <summary>
    /// 全部按钮
    /// </summary>
    private Button All_Btn;
    /// <summary>
    /// 已发送按钮
    /// </summary>
    private Button SendOut_Btn;
    /// <summary>
    /// 未发送按钮
    /// </summary>
    private Button UnSend_Btn;
    /// <summary>
    /// 完成按钮
    /// </summary>
    private Button Enter_Btn;

    /// <summary>
    /// Record total at the last next-page request; GetCellView asks again only when TotalData has
    /// grown past it.
    /// </summary>
    private int Count;

    /// <summary>
    /// 搜索InputField
    /// </summary>
    private InputField Search_Input;
    /// <summary>
    /// 搜索按钮
    /// </summary>
    private Button Search_Btn;
    /// <summary>
    /// 当前的TAB
    /// </summary>
    private QFourDTab CurrenTab;
    /// <summary>
    /// 缩放Item
    /// </summary>
    private QCItem CurrentItem;

    /// <summary>
    /// 上一次总量
    /// </summary>
    private int lastcount;

    private int nowcount;

    /// <summary>
    /// Ids currently picked; rebuilt in Init and kept in step by ReshList.
    /// </summary>
    private List<string> Idlist;

    /// <summary>
    /// Static copy of Idlist.Count, shared by every instance of the page.
    /// </summary>
    public static int IdCount;

    /// <summary>
    /// Every record loaded since the last reset, in load order; pages are appended, not replaced.
    /// </summary>
    private List<QFourData> TotalData;

    /// <summary>
    /// Rows for the scroller: lists of up to RawCount records from TotalData, or a single FloorData
    /// row.
    /// </summary>
    private SmallList<List<Data>> AllData;

    private EnhancedScroller Scroller;
    private EnhancedScrollerCellView OneCell;
    private EnhancedScrollerCellView TwoCell;
    private EnhancedScrollerCellView ThreeCell;

    private EnhancedScrollerCellView FloorCell;

    /// <summary>
    /// Records per row; row cells exist for one, two and three records only.
    /// </summary>
    private int RawCount=3;

    public SelectQFourDPage()
    {

    }

    /// <summary>
    /// Cell prefabs are loaded once here and handed to the scroller as templates for the cells it
    /// creates.
    /// </summary>
    public void Awake()
    {
        Back_Btn = transform.Find("Over/Back").GetComponent<Button>();
        Delete_Btn = transform.Find("Search/InputField/Delete").GetComponent<Button>();
        Enter_Btn = transform.Find("Over/Enter").GetComponent<Button>();
        All_Btn = transform.Find("Tab/All").GetComponent<Button>();
        SendOut_Btn = transform.Find("Tab/SentOut").GetComponent<Button>();
        UnSend_Btn = transform.Find("Tab/UnSend").GetComponent<Button>();
        Search_Input = transform.Find("Search/InputField").GetComponent<InputField>();
        Search_Btn = transform.Find("Search/Button").GetComponent<Button>();
        AllData = new SmallList<List<Data>>();
        TotalData=new List<QFourData>();
        IdCount = 0;
        Scroller = transform.Find("Content/QCList").GetComponent<EnhancedScroller>();
        OneCell = QCResourceManager.Load("Prefabs/SelectQFourD/OneItem").GetComponent<EnhancedScrollerCellView>();
        TwoCell = QCResourceManager.Load("Prefabs/SelectQFourD/TwoItem").GetComponent<EnhancedScrollerCellView>();
        ThreeCell = QCResourceManager.Load("Prefabs/SelectQFourD/ThreeItem").GetComponent<EnhancedScrollerCellView>();
        FloorCell= QCResourceManager.Load("Prefabs/SelectQFourD/FloorPfb").GetComponent<EnhancedScrollerCellView>();
    }

    public void Start()
    {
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
                SearchDelete_Click();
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

        if (Search_Btn != null)
        {
            Search_Btn.onClick.AddListener(() =>
            {
                Search_Click();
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

    public override void Init(object obj)
    {
        // ENABLE_INIT is dispatched before anything else. SelectQFourDMediator answers it by
        // clearing the search and list, selecting the All tab and notifying its command.
        QCMessageManager.instance.Dispatch(SelectQFourDMediator.ENABLE_INIT, null, SelectQFourDMediator.NAME);
        // Idlist starts empty on each entry; obj, when given, holds the items already picked.
        Idlist = new List<string>();
        if (obj != null)
        {
            // A non-null obj must be a List<QFourD.QFourData>; any other type makes datas null and
            // the loop throw.
            List<QFourD.QFourData> datas = obj as List<QFourD.QFourData>;
            for (int i = 0; i < datas.Count; i++)
            {
                Idlist.Add(datas[i].id);
            }
        }
        IdCount = Idlist.Count;
        SendFourDVO vo = new SendFourDVO();
        // The first request asks for page 1 of 12 records, with the same isShared 2 and MsgType 1
        // that SelectQFourDProxy uses for the All tab.
        vo.isShared = 2;
        vo.pageNo = 1;
        vo.pageSize = 12;
        vo.title = string.Empty;
        vo.MsgType = 1;
        AppProxy.instance.Send_FourD(vo);
    }

    /// <summary>
    /// 重置ListData
    /// </summary>
    public void ReshList(SelectQFourD.QFourData data)
    {
        // An odd selectcount means picked and an even one means not: 1 adds the id, 2 removes it.
        // If an id was added twice, Remove drops only the first match.
        if (data.selectcount % 2 == 1)
        {
            Idlist.Add(data.id);
        }
        else
        {
            Idlist.Remove(data.id);
        }
        IdCount = Idlist.Count;
    }

    /// <summary>
    /// 清空搜索
    /// </summary>
    public void EmptySearch()
    {
        RestData();
        Search_Input.text = string.Empty;
    }

    /// <summary>
    /// 重置Tab
    /// </summary>
    public void ReshTab(string name)
    {
        // The old tab is un-highlighted before CurrenTab changes, because RestOriginal acts on
        // whichever tab is current. The list is emptied and the scroller reloaded before the new
        // tab is highlighted. An unknown name leaves CurrenTab as it was, but un-highlighted.
        RestOriginal(false);
        RestData();
        SetData(null);
        switch (name)
        {
            case SelectQFourDMediator.ALL_CLICK:
                CurrenTab = QFourDTab.All;
                RestOriginal(true);
                break;
            case SelectQFourDMediator.SENDOUT_CLICK:
                CurrenTab = QFourDTab.SendOut;
                RestOriginal(true);
                break;
            case SelectQFourDMediator.UNSEND_CLICK:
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
        // Rows are never empty, so item [0] tells the kind: item rows are 483 high and the
        // FloorData row is 100.
        if (AllData[dataIndex][0] is QFourData)
        {
            return 483;
        }
        else
        {
            return 100;
        }
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        // Reaching the last row asks for the next page, but only once per size of TotalData. For
        // example, after 12 records there are 4 rows: showing row 3 sets Count to 12 and requests
        // more, and showing it again asks only after more records have arrived. An empty page adds
        // a FloorData row without growing TotalData, so paging stops.
        if (dataIndex == AllData.Count - 1 && Count < TotalData.Count)
        {
            Count = TotalData.Count;
            ScrollerToDown();
        }
        Item Cell = null;

        if (AllData[dataIndex][0] is QFourData)
        {
            // The prefab matches the row length: 7 records split into rows of 3, 3 and 1, which
            // take ThreeItem, ThreeItem and OneItem.
            if (AllData[dataIndex].Count == 1)
            {
                Cell = scroller.GetCellView(OneCell) as OneItem;
                Cell.name = "OneItem";
            }
            if (AllData[dataIndex].Count == 2)
            {
                Cell = scroller.GetCellView(TwoCell) as TwoItem;
                Cell.name = "TwoItem";
            }
            if (AllData[dataIndex].Count == 3)
            {
                Cell = scroller.GetCellView(ThreeCell) as ThreeItem;
                Cell.name = "ThreeItem";
            }
            // Spreads the items over the page width: for a width of 1080 the spacing is (1080 -
            // 732) / 2 = 174.
            Cell.GetComponent<HorizontalLayoutGroup>().spacing = (transform.GetComponent<RectTransform>().rect.size.x - 732) / 2;

        }
        if (AllData[dataIndex][0] is FloorData)
        {
            Cell = scroller.GetCellView(FloorCell) as FloorItem;
            Cell.name = "FloorItem";
        }
        // The whole row list goes to the cell, which hands each record to one of its children.
        Cell.SetData(AllData[dataIndex]);
        return Cell;
    }

    public override void SetData(object data)
    {
        // Null empties the list and reloads the scroller at the top, which also resets the paging
        // and first-load state. Anything else is read as a BackQFourDVO.
        if (data == null)
        {
            RestData();
            Scroller.ReloadData(0, true);
        }
        else
        {
            BackQFourDVO vo = data as BackQFourDVO;
            ReshListView(vo);
        }
    }

    public void DeleteQFourD(string id)
    {
        // Removes the first record with that id. If none matches, Remove gets null and removes
        // nothing, but the rows are still rebuilt.
        QFourData target= TotalData.Find(delegate (SelectQFourD.QFourData data) { return data.id.Equals(id); });
        TotalData.Remove(target);
        DebugConsole.Log(TotalData.Count);
        AllData.Clear();
        List<Data> Cells=null;
        // Rebuilds the rows in groups of RawCount as ReshListView does, but without a FloorData
        // row, then reloads in place so the scroll position is kept.
        for (int i=0;i< TotalData.Count;i++)
        {
            int ct = i % RawCount;
            if (ct == 0)
            {
                 Cells = new List<Data>();
                AllData.Add(Cells);
            }
            Cells.Add(TotalData[i]);
        }
        Scroller.ReloadDataInPosition(Scroller.ScrollPosition, true);
    }

    /// <summary>
    /// 重置数据
    /// </summary>
    /// <param name="datas"></param>
    private void ReshListView(BackQFourDVO datas)
    {
        List<Data> Cells = null;
        // New records are appended to TotalData, so each page adds to what earlier pages loaded.
        // Select_Click becomes each item's pick callback.
        for (int i=0;i<datas.records.Count;i++)
        {
            QFourData data = new QFourData(datas.records[i],Select_Click);
            TotalData.Add(data);
        }

        AllData.Clear();

        // All rows are rebuilt from TotalData: item 0 starts row 0, item 3 starts row 1, and so
        // on.
        for (int i = 0; i < TotalData.Count; i++)
        {
            int ct = i % RawCount;
            if (ct == 0)
            {
                Cells = new List<Data>();
                AllData.Add(Cells);
            }
            // Ids found in Idlist get selectcount 1, the odd value that ReshList reads as picked.
            if (Idlist.Contains(TotalData[i].id))
            {
                TotalData[i].selectcount = 1;
            }
            Cells.Add(TotalData[i]);
        }
        // An empty page adds one FloorData row after the items.
        if (datas.records.Count == 0)
        {
            FloorData floordata = new FloorData();
            AllData.Add(new List<Data>() { floordata });
        }

        nowcount = AllData.Count;
        // A first load jumps to the top. Later pages reload in place, also when the row count is
        // unchanged, so the user's scroll position is kept and items added to the last row show.
        if (lastcount == 0)
        {
            Scroller.ReloadData(0, true);
        }
        else
        {
            Scroller.ReloadDataInPosition(Scroller.ScrollPosition, false);
        }
        lastcount = AllData.Count;
    }

    /// <summary>
    /// 数据重置
    /// </summary>
    private void RestData()
    {
        // Zeroing lastcount makes the next load jump to the top, and zeroing Count rearms the
        // next-page request.
        AllData.Clear();
        TotalData.Clear();
        lastcount = 0;
        nowcount = 0;
        Count = 0;
    }

    /// <summary>
    /// 显示状态重置
    /// </summary>
    /// <param name="Show"></param>
    private void RestOriginal(bool Show)
    {
        // Acts only on CurrenTab. Show true gives its label the highlight color and shows child 1;
        // false gives the plain color and hides child 1.
        switch (CurrenTab)
        {
            case QFourDTab.All:
                if (Show)
                {
                    All_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, (float)128 / 255, (float)131 / 255);
                    All_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    All_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color((float)101 / 255, (float)130 / 255, (float)127 / 255);
                    All_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            case QFourDTab.SendOut:
                if (Show)
                {
                    SendOut_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, (float)128 / 255, (float)131 / 255);
                    SendOut_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    SendOut_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color((float)101 / 255, (float)130 / 255, (float)127 / 255);
                    SendOut_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            case QFourDTab.UnSend:
                if (Show)
                {
                    UnSend_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, (float)128 / 255, (float)131 / 255);
                    UnSend_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    UnSend_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color((float)101 / 255, (float)130 / 255, (float)127 / 255);
                    UnSend_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            default:
                break;
        }
    }

    private void Back_Click()
    {
        QCMessageManager.instance.Dispatch(SelectQFourDMediator.BACK_CLICK, null, SelectQFourDMediator.NAME);
    }

    private void All_Click()
    {
        QCMessageManager.instance.Dispatch(SelectQFourDMediator.ALL_CLICK, null, SelectQFourDMediator.NAME);
    }

    private void SendOut_Click()
    {
        QCMessageManager.instance.Dispatch(SelectQFourDMediator.SENDOUT_CLICK, null, SelectQFourDMediator.NAME);
    }

    private void UnSend_Click()
    {
        QCMessageManager.instance.Dispatch(SelectQFourDMediator.UNSEND_CLICK, null, SelectQFourDMediator.NAME);
    }

    private void Select_Click(SelectQFourD.QFourData data)
    {
        // Idlist and IdCount are updated before the picked item is dispatched as the body.
        ReshList(data);
        QCMessageManager.instance.Dispatch(SelectQFourDMediator.SELECTQC_CLCIK, data, SelectQFourDMediator.NAME);
    }

    private void Search_Click()
    {
        // Old results are dropped before the search text goes out, so what comes back replaces
        // them and starts at the top.
        RestData();
        QCMessageManager.instance.Dispatch(SelectQFourDMediator.SEARCH_CLICK, Search_Input.text, SelectQFourDMediator.NAME);
    }

    private void SearchDelete_Click()
    {
        QCMessageManager.instance.Dispatch(SelectQFourDMediator.SEARCHDELETE_CLICK, null, SelectQFourDMediator.NAME);
    }

    private void Enter_Click()
    {
        QCMessageManager.instance.Dispatch(SelectQFourDMediator.ENTER_CLICK, null, SelectQFourDMediator.NAME);
    }

    private void ScrollerToDown()
    {
        // Dispatched from GetCellView when the last row is shown and TotalData has grown.
        QCMessageManager.instance.Dispatch(SelectQFourDMediator.UPDATEPAGE, null, SelectQFourDMediator.NAME);
    }
}
