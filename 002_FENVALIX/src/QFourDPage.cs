/*
 * Shows a paged grid of QFourD records in an EnhancedScroller and serves as its delegate. Each
 * BackQFourDVO page is appended to TotalData, which is then regrouped into rows of RawCount
 * records in AllData. Each row is drawn by a one-, two- or three-item cell, and an empty page adds
 * a footer row. When the scroller asks for the last row and records have arrived since the last
 * request, the page dispatches UPDATEPAGE for the next page. Clicks and cell callbacks dispatch
 * through QCMessageManager to QFourDMediator, which calls back into the public methods here.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using EnhancedUI.EnhancedScroller;
using QFourD;

public class QFourDPage : UIViewBase, IEnhancedScrollerDelegate
{
    public new const string NAME = "QFourD";

    /// <summary>
    /// TotalData size at the last page request. GetCellView asks for another page only when
    /// TotalData has grown past this value, so an empty reply stops further requests.
    /// </summary>
    int Count = 0;

    
    Button Back_Btn;

    Button Delete_Btn;

    Button All_Btn;

    Button SendOut_Btn;

    Button UnSend_Btn;

    Button Mask_Btn;

    InputField Search_Input;

    Button Search_Btn;

    /// <summary>
    /// The tab whose button is highlighted; RestOriginal reads it to know which button to restyle.
    /// </summary>
    QFourDTab CurrenTab;

    /// <summary>
    /// The cell whose mask was opened by the last long press. ReshDelete sets it, and ReshMask
    /// hides its mask.
    /// </summary>
    QCItem CurrentItem;

    /// <summary>
    /// Rows for the scroller. Each inner list holds up to RawCount QFourData records, or a single
    /// FloorData footer.
    /// </summary>
    SmallList<List<Data>> AllData;

    /// <summary>
    /// True while a search is active. It stops a page-1 reply from clearing the list and from
    /// switching to the no-content view.
    /// </summary>
    bool Searchstate;

    /// <summary>
    /// Row count after the previous fill; zero makes the next fill reload from the top.
    /// </summary>
    int lastcount = 0;

    int nowcount = 0;

    /// <summary>
    /// All records received so far, in arrival order. AllData is rebuilt from this list on every
    /// change.
    /// </summary>
    List<QFourData> TotalData;

    EnhancedScroller Scroller;

    EnhancedScrollerCellView OneCell;
    EnhancedScrollerCellView TwoCell;
    EnhancedScrollerCellView ThreeCell;
    EnhancedScrollerCellView FloorCell;

    /// <summary>
    /// Number of records per row when TotalData is split into AllData.
    /// </summary>
    int RawCount = 3;

    public void Awake()
    {
        Back_Btn = transform.Find("Over/Back").GetComponent<Button>();
        Delete_Btn = transform.Find("Search/InputField/Delete").GetComponent<Button>();
        All_Btn = transform.Find("Tab/All").GetComponent<Button>();
        SendOut_Btn = transform.Find("Tab/SentOut").GetComponent<Button>();
        UnSend_Btn = transform.Find("Tab/UnSend").GetComponent<Button>();
        Mask_Btn = transform.Find("Mask").GetComponent<Button>();
        Search_Input = transform.Find("Search/InputField").GetComponent<InputField>();
        Search_Btn = transform.Find("Search/Button").GetComponent<Button>();
        AllData = new SmallList<List<Data>>();
        TotalData = new List<QFourData>();
        Scroller = transform.Find("Content/QCList").GetComponent<EnhancedScroller>();
        // The cell prefabs are loaded once and passed to the scroller, which creates or recycles
        // copies of them.
        OneCell = QCResourceManager.Load("Prefabs/QFourD/OneItem").GetComponent<EnhancedScrollerCellView>();
        TwoCell = QCResourceManager.Load("Prefabs/QFourD/TwoItem").GetComponent<EnhancedScrollerCellView>();
        ThreeCell = QCResourceManager.Load("Prefabs/QFourD/ThreeItem").GetComponent<EnhancedScrollerCellView>();
        FloorCell = QCResourceManager.Load("Prefabs/QFourD/FloorPfb").GetComponent<EnhancedScrollerCellView>();
    }

    public void Start()
    {
        DebugConsole.Log(string.Format("{0}///{1}",Screen.width,transform.GetComponent<RectTransform>().rect.size.x));
        DebugConsole.Log(transform.parent.GetComponent<RectTransform>().sizeDelta.x);
        // The delegate is set here so the scroller can query row counts and cell views from this
        // page.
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

        if (Mask_Btn != null)
        {
            Mask_Btn.onClick.AddListener(() =>
            {
                Mask_Click();
            });
        }

        if (Search_Btn != null)
        {
            Search_Btn.onClick.AddListener(() =>
            {
                Search_Click();
            });
        }
    }

    /// <summary>
    /// Resets the page through ENABLE_INIT, then requests the first page for the All tab with page
    /// 1, 12 items, an empty title, isShared 2 and MsgType 1, the same values QFourDProxy.InitData
    /// sets.
    /// </summary>
    public override void Init()
    {
        QCMessageManager.instance.Dispatch(QFourDMediator.ENABLE_INIT, null, QFourDMediator.NAME);
        SendFourDVO vo = new SendFourDVO();
        vo.isShared = 2;
        vo.pageNo = 1;
        vo.pageSize = 12;
        vo.title = string.Empty;
        vo.MsgType = 1;
        CurrenTab = QFourDTab.All;
        AppProxy.instance.Send_FourD(vo);
    }


    /// <summary>
    /// Leaves search mode and drops all loaded records but does not reload the scroller itself.
    /// </summary>
    public void EmptySearch()
    {
        Searchstate = false;
        RestData();
        Search_Input.text = string.Empty;
    }


    /// <summary>
    /// The body is the long-pressed cell; storing it lets ReshMask close that cell's mask later.
    /// </summary>
    public void ReshDelete(object item)
    {
        QCItem qcitem = item as QCItem;
        CurrentItem = qcitem;
        Mask_Btn.gameObject.SetActive(true);
    }

    public void ReshMask()
    {
        Mask_Btn.gameObject.SetActive(false);
        CurrentItem.SetActiveMaskUI(false);
    }

    #region proxy调用
    /// <summary>
    /// Un-highlights the current tab, empties and reloads the list, then highlights the named tab.
    /// An unmatched name leaves no tab highlighted and keeps the old CurrenTab.
    /// </summary>
    public void ReshTab(string name)
    {
        RestOriginal(false);
        RestData();
        SetData(null);
        switch (name)
        {
            case QFourDMediator.ALL_CLICK:
                CurrenTab = QFourDTab.All;
                RestOriginal(true);
                break;
            case QFourDMediator.SENDOUT_CLICK:
                CurrenTab = QFourDTab.SendOut;
                RestOriginal(true);
                break;
            case QFourDMediator.UNSEND_CLICK:
                CurrenTab = QFourDTab.UnSend;
                RestOriginal(true);
                break;
        }
    }

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return AllData.Count;
    }

    /// <summary>
    /// The first element of the row decides the height: 483 for a record row and 100 for the footer
    /// row.
    /// </summary>
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        if (AllData[dataIndex][0] is QFourData)
            return 483f;
        else
            return 100f;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        // Reaching the last row triggers paging. For example, with 12 records and Count 0, Count
        // becomes 12 and UPDATEPAGE is sent; if the next reply adds nothing, TotalData stays at 12
        // and no further page is requested.
        if(dataIndex == AllData.Count-1)
        {
            if(Count < TotalData.Count)
            {
                Count = TotalData.Count;
                ScrollerToDown();
            }
        }

        Item cell = null;

         QFourData one = AllData[dataIndex][0] as QFourData;
        if (one != null)
        {
            // The row length picks the prefab, so a last row holding 1 or 2 records gets the
            // smaller cell.
            if (AllData[dataIndex].Count == 1)
            {
                cell = scroller.GetCellView(OneCell) as OneItem;
                cell.name = "OneItem";
            }
            if (AllData[dataIndex].Count == 2)
            {
                cell = scroller.GetCellView(TwoCell) as TwoItem;
                cell.name = "TwoItem";
            }
            if (AllData[dataIndex].Count == 3)
            {
                cell = scroller.GetCellView(ThreeCell) as ThreeItem;
                cell.name = "ThreeItem";
               
            }
            // The spacing splits the width left over after 732 into two gaps; for example, a width
            // of 1080 gives (1080 - 732) / 2 = 174.
            cell.GetComponent<HorizontalLayoutGroup>().spacing = (GetComponent<RectTransform>().rect.size.x - 732) / 2;
        }

        // Footer rows hold one FloorData and use the floor prefab.
        FloorData floor = AllData[dataIndex][0] as FloorData;
        if(floor != null)
        {
            cell = scroller.GetCellView(FloorCell) as FloorItem;
            cell.name ="FloorItem";
        }

        // The whole row is passed on, and the row cell binds each record to one of its children.
        cell.SetData(AllData[dataIndex]);
        return cell;
    }

    /// <summary>
    /// A null argument clears everything and reloads an empty list. A page-1 reply outside search
    /// mode also resets first, so a new tab or a reload replaces the old records; in search mode,
    /// Search_Click has already cleared them.
    /// </summary>
    public override void SetData(object data)
    {
        if (data == null)
        {
            RestData();
            Scroller.ReloadData(0f, true);
            return;
        }

        BackQFourDVO vo = data as BackQFourDVO;

        if (vo.pageNo==1 && !Searchstate)
        {
            RestData();
            Scroller.ReloadData(0f, true);
        }

        ReshListView(vo);
    }

    /// <summary>
    /// Removes the record with this id, rebuilds the rows from the remaining records and reloads at
    /// the current scroll position, without adding a footer row. On the All tab, an empty result
    /// switches to the no-content view.
    /// </summary>
    public void DeleteQFourD(string id)
    {
        DebugConsole.Log(id);
        // An id that is not found gives null, and removing null leaves the list unchanged.
        var delet = TotalData.Find((data) => { return data.id.Equals(id); });
        TotalData.Remove(delet);
        DebugConsole.Log(TotalData.Count);

        AllData.Clear();

        List<Data> lineData = null;

        if (CurrenTab == QFourDTab.All && TotalData.Count == 0)
            ReshContent(false);

        for (int i = 0; i < TotalData.Count; i++)
        {
            // Index modulo RawCount starts a new row every third record: records 0 to 2 fill row
            // 0, records 3 to 5 fill row 1, and so on.
            int n = i % RawCount;
            if (n == 0)
            {
                lineData = new List<Data>();
                AllData.Add(lineData);
            }
            lineData.Add((Data)TotalData[i]);
        }
        Scroller.ReloadDataInPosition(Scroller.ScrollPosition, true);
    }
    #endregion

    #region 刷新列表
    void ReshListView(BackQFourDVO datas)
    {
        List<Data> lineData = null;

        // Only an unsearched first page with MsgType "1" can switch to the no-content view; the
        // reply carries MsgType as a string.
        if (datas.pageNo == 1 && datas.MsgType == "1" && !Searchstate)
        {
            if (datas.records.Count == 0)
            {
                ReshContent(false);
                return;
            }
            else
            {
                ReshContent(true);
            }
        }

        for (int i = 0; i < datas.records.Count; i++)
        {
            // Each record is wrapped with this page's callbacks, which QCItem reads when it is
            // bound.
            QFourData qdata = new QFourData(datas.records[i],Delete_Click,Select_Click,Long_Press);
            TotalData.Add(qdata);
        }

        // Rows are always rebuilt from all records, so a short last row from the previous page is
        // filled up.
        AllData.Clear();
        for (int i = 0; i < TotalData.Count; i++)
        {
            int n = i % RawCount;
            if (n == 0)
            {
                lineData = new List<Data>();
                AllData.Add(lineData);
            }
            lineData.Add((Data)TotalData[i]);
        }

        // An empty page marks the end of the list with a footer row. The footer lasts only until
        // the next rebuild from TotalData.
        if (datas.records.Count == 0)
        {
            FloorData floor = new FloorData();
            AllData.Add(new List<Data> { floor });
        }

        nowcount = AllData.Count;
       
        // The first fill reloads from the top. Later pages reload in place, also when the row
        // count is unchanged, so items added to the last row show.
        if (lastcount == 0)
        {
            Scroller.ReloadData(0f, true);
        }
        else
        {
            Scroller.ReloadDataInPosition(Scroller.ScrollPosition, false);
        }
        lastcount = AllData.Count;
    }

    #endregion

    #region 刷新UI

    /// <summary>
    /// Switches between showing the search bar and tabs and showing the no-content panel, finding
    /// each object by path on every call.
    /// </summary>
    void ReshContent(bool Isshow)
    {
        if (!Isshow)
        {
            transform.Find("Search").gameObject.SetActive(false);
            transform.Find("Tab").gameObject.SetActive(false);
            transform.Find("Nocontent").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("Search").gameObject.SetActive(true);
            transform.Find("Tab").gameObject.SetActive(true);
            transform.Find("Nocontent").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Resets Count and lastcount along with the lists, so the next fill reloads from the top and
    /// the next view of the last row can request a page again.
    /// </summary>
    void RestData()
    {
        AllData.Clear();
        TotalData.Clear();
        lastcount = 0;
        nowcount = 0;
        Count = 0;
    }
    #endregion

    #region 重置UI
    /// <summary>
    /// Restyles only the button of CurrenTab, setting its label colour and its second child's
    /// visibility to the active or inactive look.
    /// </summary>
    void RestOriginal(bool Show)
    {
        switch (CurrenTab)
        {
            case QFourDTab.All:
                if (Show)
                {
                    All_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color((float)0 / 255, (float)128 / 255, (float)131 / 255, 1);
                    All_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    All_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color((float)101 / 255, (float)130 / 255, (float)127 / 255, 1); ;
                    All_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            case QFourDTab.SendOut:
                if (Show)
                {
                    SendOut_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color((float)0 / 255, (float)128 / 255, (float)131 / 255, 1);
                    SendOut_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    SendOut_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color((float)101 / 255, (float)130 / 255, (float)127 / 255, 1); ;
                    SendOut_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                
                break;
            case QFourDTab.UnSend:
                if (Show)
                {
                    UnSend_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color((float)0 / 255, (float)128 / 255, (float)131 / 255, 1);
                    UnSend_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    UnSend_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color((float)101 / 255, (float)130 / 255, (float)127 / 255, 1); ;
                    UnSend_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
        }
    }

    #endregion

    #region 点击


    void Back_Click()
    {
        QCMessageManager.instance.Dispatch(QFourDMediator.BACK_CLICK, null, QFourDMediator.NAME);
    }

    void SearchDelete_Click()
    {
        QCMessageManager.instance.Dispatch(QFourDMediator.SEARCHDELETE_CLICK, null, QFourDMediator.NAME);
    }

    void All_Click()
    {
        QCMessageManager.instance.Dispatch(QFourDMediator.ALL_CLICK, null, QFourDMediator.NAME);
    }

    void SendOut_Click()
    {
        QCMessageManager.instance.Dispatch(QFourDMediator.SENDOUT_CLICK, null, QFourDMediator.NAME);
    }

    void UnSend_Click()
    {
        QCMessageManager.instance.Dispatch(QFourDMediator.UNSEND_CLICK, null, QFourDMediator.NAME);
    }

    void Select_Click(QFourData data)
    {
        QCMessageManager.instance.Dispatch(QFourDMediator.SELECTQC_CLCIK, data, QFourDMediator.NAME);
    }

    void Mask_Click()
    {
        DebugConsole.Log("点击遮罩了");
        QCMessageManager.instance.Dispatch(QFourDMediator.MASK_CLCIK, null, QFourDMediator.NAME);
    }

    /// <summary>
    /// The mask is closed before the delete request, so the pressed cell's mask is hidden before
    /// any reply arrives.
    /// </summary>
    void Delete_Click(string id)
    {
        QCMessageManager.instance.Dispatch(QFourDMediator.MASK_CLCIK, null, QFourDMediator.NAME);
        QCMessageManager.instance.Dispatch(QFourDMediator.DELECT_CLICK, id, QFourDMediator.NAME);
    }

    /// <summary>
    /// Records are cleared and search mode is set before the dispatch, so the reply's first page
    /// goes into an empty list without the reset in SetData.
    /// </summary>
    void Search_Click()
    {
        RestData();
        Searchstate = true;
        QCMessageManager.instance.Dispatch(QFourDMediator.SEARCH_CLICK, Search_Input.text, QFourDMediator.NAME);
    }

    void Long_Press(QCItem item)
    {
        QCMessageManager.instance.Dispatch(QFourDMediator.LONG_PRESS, item, QFourDMediator.NAME);
    }
    #endregion  

    /// <summary>
    /// Dispatches UPDATEPAGE, which the mediator forwards to QFourDCommand to fetch the next page.
    /// </summary>
    void ScrollerToDown()
    {
        QCMessageManager.instance.Dispatch(QFourDMediator.UPDATEPAGE, null, QFourDMediator.NAME);
    }
}
