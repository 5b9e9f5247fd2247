/*
 * Shows a paged grid of message records, three per row, that the user picks from, with tabs for
 * the record source and for the record type. The tab, enter and back buttons only dispatch named
 * events to "SelectMessageMediator"; the page's state changes later, when the mediator side calls
 * ReshTab or SetData. SetData(null) empties the list, while a non-null response is appended to
 * TotalData and every row in AllData is rebuilt from it. The scroller asks this page for its rows,
 * and showing the last row dispatches a next-page request. Selected ids live in IdList and the
 * static IdCount, which survive list resets so that re-fetched records are marked as selected
 * again.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnityEngine.UI;
using System;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using System.Linq;
using SelectMessage;

public class SelectMessagePage : UIViewBase, IEnhancedScrollerDelegate
{
    public const string NAME = "SelectMessage";

    private Button QMerchant_Btn;//q商
    private Button QHome_Btn;//q家
    private Button QFriend_Btn;//q友
    private Button FourD_Btn;//四维图
    private Button TwoD_Btn;//平面图
    private Button QFamily_Btn;//q家

    private Button Enter_Btn; //确认
    private Button Back_Btn;

    /// <summary>
    /// Source tab that RestQMessageTab styles, so it must hold the tab to change before that method
    /// is called.
    /// </summary>
    private QMessageTab CurrentTab;
    private MessageTypeTab CurrentTypeTab;
    private MessageItem CurrentItem;
    /// <summary>
    /// Value passed to every MainMessageData built in ReshListView: 7, 9 or 6 depending on the
    /// source tab.
    /// </summary>
    private int Appid = 0;

    /// <summary>
    /// Size of TotalData when the last next-page request was made; RestData sets it back to 0,
    /// which allows requests again.
    /// </summary>
    private int Count = 0;
    /// <summary>
    /// Row count after the previous rebuild; 0 makes the next rebuild reload from the top instead
    /// of keeping the scroll position.
    /// </summary>
    private int lastcount;
    private int nowcount;

    /// <summary>
    /// Ids of the selected records, toggled by ReshIDList. RestData does not clear it, so
    /// selections persist across tab switches and reloads.
    /// </summary>
    private List<string> IdList = new List<string>();
    /// <summary>
    /// Static copy of IdList.Count, so code without a reference to this page can read how many
    /// records are selected.
    /// </summary>
    public static int IdCount;

    /// <summary>
    /// Rows the scroller shows: each inner list holds either one to three MainMessageData or a
    /// single FloorData.
    /// </summary>
    private SmallList<List<Data>> AllData;
    /// <summary>
    /// Every record received since the last reset, in arrival order; rows are always rebuilt from
    /// this list.
    /// </summary>
    private List<MainMessageData> TotalData;
    /// <summary>
    /// transform.Find returns null for a path missing from the prefab, and GetComponent on that
    /// null throws, so every path here must exist. Awake also sets the default tabs and IdCount to
    /// 0.
    /// </summary>
    public void Awake()
    {
        QMerchant_Btn = transform.Find("MyTab/QMerchant").GetComponent<Button>();
        QHome_Btn = transform.Find("MyTab/QHome").GetComponent<Button>();
        QFriend_Btn = transform.Find("MyTab/QFriend").GetComponent<Button>();
        FourD_Btn = transform.Find("MyTab/FourD").GetComponent<Button>();
        TwoD_Btn = transform.Find("MyTab/TwoD").GetComponent<Button>();
        QFamily_Btn = transform.Find("MyTab/QFamily").GetComponent<Button>();
        Enter_Btn = transform.Find("Over/Enter").GetComponent<Button>();
        Back_Btn = transform.Find("Over/Back").GetComponent<Button>();
        AllData = new SmallList<List<Data>>();
        TotalData = new List<MainMessageData>();
        IdCount = 0;
        Scroller = transform.Find("MessageList/QCList").GetComponent<EnhancedScroller>();
        // The four cell prefabs are loaded once here; GetCellView passes them to the scroller,
        // which recycles instances of them.
        OneCell =QCResourceManager.Load("Prefabs/SelectMessage/OneItem").GetComponent<EnhancedScrollerCellView>();
        TwoCell =QCResourceManager.Load("Prefabs/SelectMessage/TwoItem").GetComponent<EnhancedScrollerCellView>();
        ThreeCell = QCResourceManager.Load("Prefabs/SelectMessage/ThreeItem").GetComponent<EnhancedScrollerCellView>();
        FloorCell = QCResourceManager.Load("Prefabs/SelectMessage/FloorPfb").GetComponent<EnhancedScrollerCellView>();
        CurrentTab = QMessageTab.QMerchantTab;
        CurrentTypeTab = MessageTypeTab.FourDTab;
    }
    /// <summary>
    /// The delegate is set in Start, after Awake has found the scroller, so the scroller can query
    /// this page for its rows.
    /// </summary>
    public void Start()
    {
        Scroller.Delegate = this;
        if (Enter_Btn != null)
        {
            Enter_Btn.onClick.AddListener(() => { EnterClick(); });
        }
        if (QMerchant_Btn != null)
        {
            QMerchant_Btn.onClick.AddListener(() => { QMerchant_Click(); });
        }
        if (QHome_Btn != null)
        {
            QHome_Btn.onClick.AddListener(() => { QHome_Click(); });
        }
        if (QFriend_Btn != null)
        {
            QFriend_Btn.onClick.AddListener(() => { QFriend_Click(); });
        }
        if (FourD_Btn != null)
        {
            FourD_Btn.onClick.AddListener(() => { FourD_Click(); });
        }
        if (TwoD_Btn != null)
        {
            TwoD_Btn.onClick.AddListener(() => { TwoD_Click(); });
        }
        if (QFamily_Btn != null)
        {
            QFamily_Btn.onClick.AddListener(() => { QFamily_Click(); });
        }
        if (Back_Btn != null)
        {
            Back_Btn.onClick.AddListener(() => { Back_Click(); });
        }
    }
    /// <summary>
    /// SetData(null) runs first, so the list is empty before any request.
    /// </summary>
    public override void Init(object data)
    {
        SetData(null);
        QCMessageManager.instance.Dispatch("SelectMessageMediatorenable_init", null, "SelectMessageMediator");
        if (data == null)
        {
                // With no data, the first page is requested directly: appId 7, page 1, 12 records,
                // which fill four rows of three.
                SendMainMessageVO vo = new SendMainMessageVO();
                vo.appId = 7;
                vo.type = 1;
                vo.pageNO = 1;
                vo.pageSize = 12;
                vo.Msgtype = 71;
                AppProxy.instance.Send_MainMessage(vo);
        }
        else
        {
            // data must be an OrginalMessageData; the `as` cast gives null for any other type.
            OrginalMessageData orginaldata = data as OrginalMessageData;
          
            if (orginaldata.messagelist!=null)
            {
                // IdList is replaced only when messagelist is non-null; otherwise the ids selected
                // earlier are kept.
                IdList = new List<string>();
                for(int i=0;i<  orginaldata.messagelist.Count; i++)
                {
                    IdList.Add(orginaldata.messagelist[i].shareRecordId);
                }
                IdCount = IdList.Count;
            }
            // Dispatching the click events makes the mediator side take the same path as a user
            // click, which sets the tab again through ReshTab. None sets Appid 7 without
            // dispatching anything.
            switch (orginaldata.CurrentTab)
            {
                case QMessageTab.None:
                    Appid = 7;
                    break;
                case QMessageTab.QMerchantTab:
                    Appid = 7;
                    QCMessageManager.instance.Dispatch("SelectMessageMediatorqmerchant_click", null, "SelectMessageMediator");
                    break;
                case QMessageTab.QHomeTab:
                    Appid = 9;
                    QCMessageManager.instance.Dispatch("SelectMessageMediatorqhome_click", null, "SelectMessageMediator");
                    break;
                case QMessageTab.QFriendTab:
                    Appid = 6;
                    QCMessageManager.instance.Dispatch("SelectMessageMediatorqfriend_click", null, "SelectMessageMediator");
                    break;
                default:
                    break;
            }
            // Only the FourD and TwoD type tabs dispatch an event here; QFamily and None do
            // nothing.
            switch (orginaldata.CurrentTypeTab)
            {
                case MessageTypeTab.None:
                    break;
                case MessageTypeTab.FourDTab:
                    QCMessageManager.instance.Dispatch("SelectMessageMediatorfour_click", null, "SelectMessageMediator");
                    break;
                case MessageTypeTab.TwoDTab:
                    QCMessageManager.instance.Dispatch("SelectMessageMediatortwod_click", null, "SelectMessageMediator");
                    break;
                case MessageTypeTab.QFamilyTab:
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Odd selectcount means selected. With selectcount going 0 to 1 the id is added, and 1 to 2
    /// removes it. Remove drops only the first match and does nothing when the id is absent.
    /// </summary>
    public void ReshIDList(MainMessageData message)
    {
        if (message.selectcount % 2 == 0)
        {
            IdList.Remove(message.id);
        }
        else
        {
            IdList.Add(message.id);
        }
        IdCount = IdList.Count;
    }

    #region 列表

    private EnhancedScroller Scroller;

    private EnhancedScrollerCellView OneCell;
    private EnhancedScrollerCellView TwoCell;
    private EnhancedScrollerCellView ThreeCell;
    private EnhancedScrollerCellView FloorCell;

    /// <summary>
    /// One cell per row of AllData, not one per record: 13 records give 5 cells.
    /// </summary>
    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return AllData.Count;
    }

    /// <summary>
    /// Every row has at least one element, because ReshListView adds an item straight after
    /// creating a row, so index 0 is always present. Record rows are 478 tall and the floor row is
    /// 100.
    /// </summary>
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        if(AllData[dataIndex][0]is MainMessageData)
        {
            return 478;
        }
        return 100;
    }
    /// <summary>
    /// The prefab is chosen by the type of the row's first element and, for records, by the row
    /// length (1, 2 or 3).
    /// </summary>
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        // Reaching the last row asks for the next page. Count is set to the item count, so this
        // guard stops a repeat request until more data arrives.
        if (dataIndex == AllData.Count-1&& Count<TotalData.Count)
        {
            Count = TotalData.Count;
            ScrollerToDown();
        }

        Item cellView = null;

        if (AllData[dataIndex][0] is MainMessageData)
        {
            if (AllData[dataIndex].Count == 1)
            {
                cellView = scroller.GetCellView(this.OneCell) as OneItem;
                cellView.name = "OneItem";
            }
            if (AllData[dataIndex].Count == 2)
            {
                cellView = scroller.GetCellView(this.TwoCell) as TwoItem;
                cellView.name = "TwoItem";

            }
            if (AllData[dataIndex].Count == 3)
            {
                cellView = scroller.GetCellView(this.ThreeCell) as ThreeItem;
                cellView.name = "ThreeItem";
            }
            // Spreads the three 244-wide items over the page width: a width of 1080 gives (1080 −
            // 732) / 2 = 174 between items.
            cellView.GetComponent<HorizontalLayoutGroup>().spacing = (transform.GetComponent<RectTransform>().rect.size.x - (244 * 3)) / 2;
        }
        if (AllData[dataIndex][0] is FloorData)
        {
            cellView = scroller.GetCellView(this.FloorCell) as FloorItem;
            cellView.name = "FloorItem";
        }
        // The cell gets the whole row, not a single record.
        cellView.SetData(AllData[dataIndex]);
        return cellView;
    }

    /// <summary>
    /// The page keeps no page number itself; the mediator side decides which page comes next.
    /// </summary>
    private void ScrollerToDown()
    {
        QCMessageManager.instance.Dispatch("SelectMessageMediatorupdatepage", null, "SelectMessageMediator");
    }

    #endregion

    #region 分发数据



    //刷新tab 
    public  void ReshTab(string currenttab,string currenttypetab)
    {
        //刷新tab
        RestData();
        // Empties the list before the new tab's data arrives, so records from the previous tab are
        // not shown; IdList is kept.
        SetData(null);
        if (!String.IsNullOrEmpty(currenttab))
        {
            // The old tab is unstyled while CurrentTab still names it, then CurrentTab changes and
            // the new tab is styled. An unknown string leaves CurrentTab unchanged but unstyled. A
            // null or empty string skips the source tab entirely.
            RestQMessageTab(false);
            switch (currenttab)
            {
                case "SelectMessageMediatorqmerchant_click":
                    Appid = 7;
                    CurrentTab = QMessageTab.QMerchantTab;
                    RestQMessageTab(true);
                    break;
                case "SelectMessageMediatorqhome_click":
                    Appid = 9;
                    CurrentTab = QMessageTab.QHomeTab;
                    RestQMessageTab(true);
                    break;
                case "SelectMessageMediatorqfriend_click":
                    Appid = 6;
                    CurrentTab = QMessageTab.QFriendTab;
                    RestQMessageTab(true);
                    break;
                default:
                    break;
            }


        }

        if(!string.IsNullOrEmpty(currenttypetab))
        {
            // Same order as for the source tab: unstyle the old type tab, set the new one, then
            // style it.
            RestCurrentTypeTab(false);
            switch (currenttypetab)
            {
                case "SelectMessageMediatorfour_click":
                    CurrentTypeTab = MessageTypeTab.FourDTab;
                    RestCurrentTypeTab(true);
                    break;
                case "SelectMessageMediatortwod_click":
                    CurrentTypeTab = MessageTypeTab.TwoDTab;
                    RestCurrentTypeTab(true);
                    break;
                case "SelectMessageMediatorqfamily_click":
                    CurrentTypeTab = MessageTypeTab.QFamilyTab;
                    RestCurrentTypeTab(true);
                    break;
                default:
                    break;
            }
        }
    }


    /// <summary>
    /// A null argument clears the list and reloads it empty at the top. Any other argument must be
    /// a BackMainMessageVO and is appended.
    /// </summary>
    public override void SetData(object data)
    {
        if (data == null)
        {
            RestData();
            Scroller.ReloadData(0, true);
        }
        else
        {
            BackMainMessageVO vo = data as BackMainMessageVO;
            //全量append
            ReshListView(vo);
        }
        

    }


    /// <summary>
    /// Each response is appended to TotalData, then AllData is rebuilt from all records. For
    /// example, 12 records plus 13 more gives 25 records in 9 rows, the last row holding one. An
    /// empty page only appends a FloorData row to AllData.
    /// </summary>
    private void ReshListView(BackMainMessageVO vo)
    {
        List<Data> list = null;
        DebugConsole.Log(vo.records.Count);
        for (int i = 0; i < vo.records.Count; i++)
        {
            // Select_Click is passed in so each record can report its selection back to this page.
            MainMessageData data = new MainMessageData(vo.records[i],Appid, Select_Click);
            TotalData.Add(data);
        }

        if (vo.records.Count == 0)
        {
            FloorData data = new FloorData();
            AllData.Add(new List<Data>() { data});
        }
        else
        {
            // The position is saved first because ReloadData(0) resets the scroll; it is restored
            // below so that appending a page does not jump to the top.
            float position = Scroller.ScrollPosition;
            AllData.Clear();
            Scroller.ReloadData(0f, true);
            for (int i = 0; i < TotalData.Count; i++)
            {

                // i % 3 == 0 starts a new row: records 0–2 go in row 0 and records 3–5 in row 1.
                int yu = i % 3;
                if (yu == 0)
                {
                    list = new List<Data>();
                    AllData.Add(list);
                }
                // Reapplies earlier selections: a record whose id is in IdList gets selectcount 1
                // (odd, so selected). Other records keep their count.
                if (IdList.Contains(TotalData[i].id))
                {
                    TotalData[i].selectcount = 1;
                }
                list.Add(TotalData[i]);
            }
            nowcount = AllData.Count;
            // The first fill after a reset (lastcount 0) reloads at the top; later fills keep the
            // saved position.
            if (lastcount == 0)
            {
                Scroller.ReloadData(0, true);
            }
            //行数相等时也刷新
            else
            {
                Scroller.ReloadDataInPosition(position, false);
            }
            lastcount = AllData.Count;
        }
        
    }


    #endregion

    #region 私有方法
    /// <summary>
    /// Styles only the button of CurrentTab. Selected means font size 28, teal and child 1 shown;
    /// unselected means 24, grey-green and child 1 hidden. Child 0 must carry a Text and child 1
    /// the marker. Dividing by 255f puts each colour channel in the 0–1 range: 128 becomes about
    /// 0.502.
    /// </summary>
    private void RestQMessageTab(bool Show)
    {
        switch (CurrentTab)
        {
            case QMessageTab.None:
                break;
            case QMessageTab.QMerchantTab:
                if (Show)
                {
                    QMerchant_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    QMerchant_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0,128,131,255)/255f;
                    QMerchant_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    QMerchant_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    QMerchant_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101, 130, 127, 255) / 255f;
                    QMerchant_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            case QMessageTab.QHomeTab:
                if (Show)
                {
                    QHome_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    QHome_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128, 131, 255) / 255f;
                    QHome_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    QHome_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    QHome_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101, 130, 127, 255) / 255f;
                    QHome_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            case QMessageTab.QFriendTab:
                if (Show)
                {
                    QFriend_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    QFriend_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128, 131, 255) / 255f;
                    QFriend_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    QFriend_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    QFriend_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101, 130, 127, 255) / 255f;
                    QFriend_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Same styling as RestQMessageTab, for the button of CurrentTypeTab; QFamily is treated as a
    /// type tab here.
    /// </summary>
    private void RestCurrentTypeTab(bool Show)
    {
        switch (CurrentTypeTab)
        {
            case MessageTypeTab.None:
                break;
            case MessageTypeTab.FourDTab:
                if (Show)
                {
                    FourD_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    FourD_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128, 131, 255) / 255f;
                    FourD_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    FourD_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    FourD_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101, 130, 127, 255) / 255f;
                    FourD_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            case MessageTypeTab.TwoDTab:
                if (Show)
                {
                    TwoD_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    TwoD_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128, 131, 255) / 255f;
                    TwoD_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    TwoD_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    TwoD_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101, 130, 127, 255) / 255f;
                    TwoD_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            case MessageTypeTab.QFamilyTab:
                if (Show)
                {
                    QFamily_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;
                    QFamily_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 128, 131, 255) / 255f;
                    QFamily_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    QFamily_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;
                    QFamily_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101, 130, 127, 255) / 255f;
                    QFamily_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Resets the lists and counters but not IdList. lastcount 0 makes the next rebuild reload at
    /// the top, and Count 0 allows a next-page request again.
    /// </summary>
    private void RestData()
    {
        TotalData.Clear();
        AllData.Clear();
        lastcount = 0;
        nowcount = 0;
        Count = 0;
    }

    #endregion

    #region 点击事件


    private void EnterClick()
    {
        QCMessageManager.instance.Dispatch("SelectMessageMediatorenter_click", null, "SelectMessageMediator");
    }

    /// <summary>
    /// IdList and IdCount are updated before the dispatch, so the count is current when the
    /// mediator handles the event.
    /// </summary>
    private void Select_Click(MainMessageData data)
    {
        ReshIDList(data);
        QCMessageManager.instance.Dispatch("SelectMessageMediatorselect_click", data, "SelectMessageMediator");
    }

    /// <summary>
    /// The tab handlers only dispatch; the page changes its tab when the mediator side calls
    /// ReshTab with the same event name.
    /// </summary>
    private void QMerchant_Click()
    {
        QCMessageManager.instance.Dispatch("SelectMessageMediatorqmerchant_click", null, "SelectMessageMediator");
    }

    private void QHome_Click()
    {
        QCMessageManager.instance.Dispatch("SelectMessageMediatorqhome_click", null, "SelectMessageMediator");
    }

    private void QFriend_Click()
    {
        QCMessageManager.instance.Dispatch("SelectMessageMediatorqfriend_click", null, "SelectMessageMediator");
    }

    private void FourD_Click()
    {
        QCMessageManager.instance.Dispatch("SelectMessageMediatorfour_click", null, "SelectMessageMediator");
    }

    private void TwoD_Click()
    {
        QCMessageManager.instance.Dispatch("SelectMessageMediatortwod_click", null, "SelectMessageMediator");
    }

    private void QFamily_Click()
    {
        QCMessageManager.instance.Dispatch("SelectMessageMediatorqfamily_click", null, "SelectMessageMediator");
    }
    /// <summary>
    /// The event name is spelled "back_clcik"; anything listening for it must use this exact
    /// string.
    /// </summary>
    private void Back_Click()
    {
        QCMessageManager.instance.Dispatch("SelectMessageMediatorback_clcik", null, "SelectMessageMediator");
    }
    #endregion
}
