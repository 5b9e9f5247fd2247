/*
 * Shows a paged, tabbed list of messages in an EnhancedScroller, three items per row. Button
 * clicks and item callbacks are dispatched as MainMessageMediator notification names, and the
 * mediator calls back into ReshTab, SetData, ReshDelete, ReshMask and DeleteMainMessage. Loaded
 * items build up in TotalData. AllData is rebuilt from TotalData as rows of up to three after
 * every load or deletion, and the scroller reads only AllData. Reaching the last row asks for the
 * next page, and each page arrives through SetData.
 */
using UnityEngine;
using System.Collections.Generic;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using LitJson;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using UnityEngine.Events;
using UnityEngine.UI;

public class MainMessagePage : UIViewBase, IEnhancedScrollerDelegate
{

    public const string NAME = "MainMessage";

    #region UIMember

    private Button QMerchant_Btn;

    private Button QHome_Btn;

    private Button QFriend_Btn;

    private Button FourD_Btn;

    private Button TwoD_Btn;

    private Button QFamily_Btn;

    private Button Mask_Btn;
    #endregion

    #region UIData

 

    /// <summary>
    /// The row count recorded when the last page request was sent. GetCellView compares it with
    /// AllData.Count.
    /// </summary>
    private int Count;

    /// <summary>
    /// These two track which tab in each of the two tab groups is styled as selected.
    /// RestQMessageTab and RestCurrentTypeTab read them.
    /// </summary>
    private QMessageTab CurrentTab;
    private MessageTypeTab CurrentTypeTab;

    private MainMessage.MessageItem CurrentItem;

    /// <summary>
    /// Passed into every MainMessageData that ReshListView builds. ReshTab and Init keep it paired
    /// with the tab: 7 for QMerchant, 9 for QHome and 6 for QFriend.
    /// </summary>
    private int Appid;

    /// <summary>
    /// lastcount is the row count after the previous load, and 0 means nothing has been shown since
    /// the last reset. ReshListView uses it to choose how to reload.
    /// </summary>
    private int lastcount;
    private int nowcount;

    /// <summary>
    /// Each inner list is one scroller row of up to three items, or a single FloorData row.
    /// </summary>
    private SmallList<List<MainMessage.Data>> AllData;

    private List<MainMessage.MainMessageData> TotalData;

    private EnhancedScroller Scroller;

    private EnhancedScrollerCellView OneCell;

    private EnhancedScrollerCellView TwoCell;

    private EnhancedScrollerCellView ThreeCell;

    private EnhancedScrollerCellView SysTemCell;

    private EnhancedScrollerCellView FloorCell;
    #endregion

    /// <summary>
    /// The child paths and prefab paths must exist; Find or Load would otherwise return null and
    /// the GetComponent calls after them would fail.
    /// </summary>
    public void Awake()
    {
        
         QMerchant_Btn = transform.Find("MyTab/QMerchant").GetComponent<Button>();
         
         QHome_Btn = transform.Find("MyTab/QHome").GetComponent<Button>();

         QFriend_Btn = transform.Find("MyTab/QFriend").GetComponent<Button>();

         FourD_Btn = transform.Find("MyTab/FourD").GetComponent<Button>();

         TwoD_Btn = transform.Find("MyTab/TwoD").GetComponent<Button>();

         QFamily_Btn = transform.Find("MyTab/QFamily").GetComponent<Button>();

         Mask_Btn = transform.Find("Mask").GetComponent<Button>();
        
         AllData = new SmallList<List<MainMessage.Data>>();

         TotalData = new List<MainMessage.MainMessageData>();

         // The three item prefabs serve rows holding one, two or three items, and FloorPfb serves
         // the FloorData row.
         Scroller = transform.Find("MessageList/List").GetComponent<EnhancedScroller>();

     

         OneCell =
             QCResourceManager.Load("Prefabs/MainMessage/OneItem").GetComponent<EnhancedScrollerCellView>();

         TwoCell =
             QCResourceManager.Load("Prefabs/MainMessage/TwoItem").GetComponent<EnhancedScrollerCellView>();

         ThreeCell =
             QCResourceManager.Load("Prefabs/MainMessage/ThreeItem").GetComponent<EnhancedScrollerCellView>();

		SysTemCell =
			QCResourceManager.Load("Prefabs/MainMessage/SysTemItem").GetComponent<EnhancedScrollerCellView>();

         FloorCell =
             QCResourceManager.Load("Prefabs/MainMessage/FloorPfb").GetComponent<EnhancedScrollerCellView>();

    }

    private void OnEnable()
    {
		ShowNagationVO vo = new ShowNagationVO(true,NagationTab.MessageTab);
		// Dispatches true here and false in OnDisable, so the navigation shows the message tab
		// only while this page is enabled.
		QCMessageManager.instance.Dispatch("NagationCommand", vo, "NagationMediatorchange_data");
	}

    public void Start()
    {
        // Setting the delegate makes the scroller call GetNumberOfCells, GetCellViewSize and
        // GetCellView on this page.
        Scroller.Delegate = this;

         if (Mask_Btn != null)
             Mask_Btn.onClick.AddListener(delegate { Mask_Click(); });

         if (QMerchant_Btn != null)
             QMerchant_Btn.onClick.AddListener(delegate { QMerchant_Click(); });

         if (QHome_Btn != null)
             QHome_Btn.onClick.AddListener(delegate { QHome_Click(); });

         if (QFriend_Btn != null)
             QFriend_Btn.onClick.AddListener(delegate { QFriend_Click(); });


         if (FourD_Btn != null)
             FourD_Btn.onClick.AddListener(delegate { FourD_Click(); });

         if (TwoD_Btn != null)
             TwoD_Btn.onClick.AddListener(delegate { TwoD_Click(); });

         if (QFamily_Btn != null)
             QFamily_Btn.onClick.AddListener(delegate { QFamily_Click(); });

    }

    private void OnDisable()
    {
		ShowNagationVO vo = new ShowNagationVO(false, NagationTab.MessageTab);
		QCMessageManager.instance.Dispatch("NagationCommand", vo, "NagationMediatorchange_data");
	}

    public override void Init(object data)
    {
        // ENABLE_INIT is dispatched first, so the tabs are reset and the list emptied before any
        // data is requested.
        QCMessageManager.instance.Dispatch(MainMessageMediator.ENABLE_INIT, null, MainMessageMediator.NAME);
		if (data == null)
        {
           // With no data, page 1 of size 12 is requested at once. That is four rows of three.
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
            OrginalMessageData orginal = data as OrginalMessageData;
			// A tab of None falls back to QMerchant with app id 7 but dispatches nothing, because
			// the switch below has no None case.
			if(orginal.CurrentTab == QMessageTab.None)
			{
				CurrentTab = QMessageTab.QMerchantTab;
				this.Appid = 7;
			}
	        switch (orginal.CurrentTab)
	        {
		        case QMessageTab.QMerchantTab:
			        this.Appid = 7;
					QCMessageManager.instance.Dispatch(MainMessageMediator.QMERCHANT_CLICK, null, MainMessageMediator.NAME);
					break;
		        case QMessageTab.QHomeTab:
					this.Appid = 9;
					QCMessageManager.instance.Dispatch(MainMessageMediator.QHOME_CLICK, null, MainMessageMediator.NAME);
					break;
		        case QMessageTab.QFriendTab:
			        this.Appid = 6;
					QCMessageManager.instance.Dispatch(MainMessageMediator.QFRIEND_CLICK, null, MainMessageMediator.NAME);
					break;
			}
	        switch (orginal.CurrentTypeTab)
	        {
		        case MessageTypeTab.None:
			        // A type tab of None only records FourD; no click is dispatched for it.
			        CurrentTypeTab = MessageTypeTab.FourDTab;
			        break;
		        case MessageTypeTab.FourDTab:
					QCMessageManager.instance.Dispatch(MainMessageMediator.FOURD_CLICK, null, MainMessageMediator.NAME);
					break;
		        case MessageTypeTab.TwoDTab:
					QCMessageManager.instance.Dispatch(MainMessageMediator.TWOD_CLICK, null, MainMessageMediator.NAME);
					break;
		        case MessageTypeTab.QFamilyTab:
			        break;
	        }
		}
    }
    /// <summary>
    /// Counts rows, not items. For example, 7 items make 3 rows.
    /// </summary>
    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return AllData.Count;
    }
     
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        // Message rows are 475 high, and the FloorData row is 100.
        if (AllData[dataIndex][0] is MainMessage.MainMessageData)
        {
            return 475f;
        }
        return 100;
    }

    public void ReshDelete(object item)
    {
        // Stored so that ReshMask can clear this item's mask UI later.
        CurrentItem = item as MainMessage.MessageItem;

         Mask_Btn.gameObject.SetActive(true);
    }

    public void ReshMask()
    {
         Mask_Btn.gameObject.SetActive(false);

        CurrentItem.SetActiveMaskUI(false);
    }

    public void DeleteMainMessage(string id)
    {
        // The item is matched by its id string.
        MainMessage.MainMessageData message = TotalData.Find((MainMessage.MainMessageData data) =>
        {
            return data.id.Equals(id);
        });

        DebugConsole.Log(new object[] { message.id });

        bool flag = TotalData.Remove(message);

        Debug.Log(flag);

        DebugConsole.Log(new object[] { TotalData.Count });

        // Rows are rebuilt from what remains, so items after the removed one shift into earlier
        // rows. For example, removing item 1 of 4 turns rows [0,1,2][3] into [0,2,3].
        AllData.Clear();

        List < MainMessage.Data > datas = null;

        for (int i = 0; i < TotalData.Count; i++)
        {
            int j = i % 3;

            if (j == 0)
            {
                datas = new List<MainMessage.Data>();

                AllData.Add(datas);
            }

            datas.Add(TotalData[i]);
        }

        // Reloads at the current scroll position so the list does not jump back to the top after a
        // deletion.
        Scroller.ReloadDataInPosition(Scroller.ScrollPosition, true);

    }

    /// <summary>
    /// When the last row is requested and fewer rows were counted than rows are loaded, the next
    /// page is requested. Count then holds the row count, so this fires once per new last row. For
    /// example, after 12 items in 4 rows, Count becomes 4, which is no longer less than 4.
    /// </summary>
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        if (dataIndex == (AllData.Count - 1) && Count < AllData.Count)
        {
            Count = AllData.Count;
            ScrollerToDown();
        }

        MainMessage.Item cell = null;

       
        
        // The row's first element decides its kind, and its size (1 to 3) picks the matching
        // prefab.
        if (AllData[dataIndex][0] is MainMessage.MainMessageData)
        {

            if (AllData[dataIndex].Count == 1)
            {
                cell = scroller.GetCellView(OneCell) as MainMessage.OneItem;

                cell.name = "OneItem";
            }

            if (AllData[dataIndex].Count == 2)
            {
                cell = scroller.GetCellView(TwoCell) as MainMessage.TwoItem;

                cell.name = "TwoItem";
            }

            if (AllData[dataIndex].Count == 3)
            {
                cell = scroller.GetCellView(ThreeCell) as MainMessage.ThreeItem;

                cell.name = "ThreeItem";
            }
            // The row layout spacing grows with the page width. For example, a width of 1080 gives
            // (1080 - 732) / 2 = 174.
            cell.GetComponent<HorizontalLayoutGroup>().spacing = (transform.GetComponent<RectTransform>().rect.size.x - 732f)/2;
        }

		if (AllData[dataIndex][0] is MainMessage.FloorData)
        {
               cell = scroller.GetCellView(FloorCell) as MainMessage.FloorItem;

            cell.name = "FloorItem";
        }

        // The cell is given the whole row list, not a single item.
        cell.SetData(AllData[dataIndex]);

        return cell;
    }

    /// <summary>
    /// Zeroing Count and lastcount makes the next load reset the scroll to the top, and lets the
    /// paging check in GetCellView fire again.
    /// </summary>
    public void RestData()
    {

        TotalData.Clear();

        AllData.Clear();

         lastcount = 0;
         nowcount = 0;
          Count = 0;
    }

    public override void SetData(object data)
    {
        // A null body only empties the list. ReshTab and ENABLE_INIT use this path.
        if (data == null)
        {

            RestData();
            
            Scroller.ReloadData(0f, true);
        }
        else
        {
            BackMainMessageVO vo = data as BackMainMessageVO;

            // Page 1 replaces what was shown; any later page is appended to TotalData by
            // ReshListView.
            if (vo.pageNo == 1)
            {
                RestData();

                Scroller.ReloadData(0f, true);
            }

            ReshListView(vo);
        }
    }

    /// <summary>
    /// Either argument may be null or empty to leave that tab group unchanged.
    /// </summary>
    public void ReshTab(string currenttab, string currenttypetab)
    {
        RestData();

        SetData(null);

        if (!string.IsNullOrEmpty(currenttab))
        {
            // This runs before CurrentTab changes, so it unstyles the previously selected tab; the
            // new tab is styled after it is recorded.
            RestQMessageTab(false);

            switch (currenttab)
            {
                case MainMessageMediator.QMERCHANT_CLICK:

                    Appid = 7;

                    CurrentTab = QMessageTab.QMerchantTab;

                    RestQMessageTab(true);

                    break;
                case MainMessageMediator.QHOME_CLICK:

                    Appid = 9;

                    CurrentTab = QMessageTab.QHomeTab;

                    RestQMessageTab(true);

                    break;
                case MainMessageMediator.QFRIEND_CLICK:

                    Appid = 6;

                    CurrentTab = QMessageTab.QFriendTab;

                    RestQMessageTab(true);

                    break;
                default:
                    break;
            }
        }

        if (!string.IsNullOrEmpty(currenttypetab))
        {
              // This unstyles the previously selected type tab, in the same order as for the first
              // group.
              RestCurrentTypeTab(false);

            switch (currenttypetab)
            {
                case MainMessageMediator.FOURD_CLICK:

                    CurrentTypeTab = MessageTypeTab.FourDTab;

                    RestCurrentTypeTab(true);

                    break;
                case MainMessageMediator.TWOD_CLICK:

                    CurrentTypeTab = MessageTypeTab.TwoDTab;

                    RestCurrentTypeTab(true);

                    break;
                case MainMessageMediator.QFAMILY_CLICK:

                    CurrentTypeTab = MessageTypeTab.QFamilyTab;

                    RestCurrentTypeTab(true);

                    break;
                default:
                    break;
            }
        }
    }

    private void ReshListView(BackMainMessageVO vo)
    {
        List<MainMessage.Data> datas = null;

        for (int i = 0; i < vo.records.Count; i++)
        {
            // Each record is wrapped with the tab's app id and this page's callbacks, which turn
            // item actions into mediator notifications.
            MainMessage.MainMessageData data = new MainMessage.MainMessageData(vo.records[i], Appid,
                Delete_Click, Select_Click,Collect_Click ,Long_Press);

            TotalData.Add(data);

        }

        AllData.Clear();

        for (int i = 0; i < TotalData.Count; i++)
        {
            int j = i % 3;

            if (j == 0)
            {
                datas = new List<MainMessage.Data>();

                AllData.Add(datas);
            }

            datas.Add(TotalData[i]);
        }

        // An empty page adds one FloorData row after the items. Because AllData is rebuilt above,
        // there is at most one floor row per rebuild.
        if (vo.records.Count == 0)
        {

            MainMessage.FloorData data = new MainMessage.FloorData();

            AllData.Add(new List<MainMessage.Data>(){data}); 
        }
        
        nowcount = AllData.Count;

        // On the first load the scroller resets to the top. Later loads keep the scroll position,
        // and they reload also when the row count is unchanged, so items added to the last row
        // show.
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

    private void RestQMessageTab(bool Show)
    {
        switch (CurrentTab)
        {
            case QMessageTab.QMerchantTab:
                
                if (Show)
                {
                    // The selected tab gets a larger label (28 instead of 24) and shows its second
                    // child. Colors are written on a 0–255 scale and divided by 255 to fit Unity's
                    // 0–1 range.
                    QMerchant_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;

                    QMerchant_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0f, 128f, 131f, 255f) / 255f;

                    QMerchant_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    QMerchant_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;

                    QMerchant_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101f, 130f, 127f, 255f) / 255f;

                    QMerchant_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            case QMessageTab.QHomeTab:

                if (Show)
                {
                    QHome_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;

                    QHome_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0f, 128f, 131f, 255f) / 255f;

                    QHome_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    QHome_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;

                    QHome_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101f, 130f, 127f, 255f) / 255f;

                    QHome_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            case QMessageTab.QFriendTab:

                if (Show)
                {
                    QFriend_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;

                    QFriend_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0f, 128f, 131f, 255f) / 255f;

                    QFriend_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    QFriend_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;

                    QFriend_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101f, 130f, 127f, 255f) / 255f;

                    QFriend_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            default:
                break;
        }
    }

    private void RestCurrentTypeTab(bool Show)
    {
        // Logs the type tab being restyled.
        DebugConsole.Log(new object[] { CurrentTypeTab });

        switch (CurrentTypeTab)
        {
            case MessageTypeTab.FourDTab:

                if (Show)
                {
                    FourD_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;

                    FourD_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0f, 128f, 131f, 255f) / 255f;

                    FourD_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    FourD_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;

                    FourD_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101f, 130f, 127f, 255f) / 255f;

                    FourD_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;

            case MessageTypeTab.TwoDTab:

                if (Show)
                {
                    TwoD_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;

                    TwoD_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0f, 128f, 131f, 255f) / 255f;

                    TwoD_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    TwoD_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;

                    TwoD_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101f, 130f, 127f, 255f) / 255f;

                    TwoD_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            case MessageTypeTab.QFamilyTab:

                if (Show)
                {
                    QFamily_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 28;

                    QFamily_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(0f, 128f, 131f, 255f) / 255f;

                    QFamily_Btn.transform.GetChild(1).gameObject.SetActive(true);
                }
                else
                {
                    QFamily_Btn.transform.GetChild(0).GetComponent<Text>().fontSize = 24;

                    QFamily_Btn.transform.GetChild(0).GetComponent<Text>().color = new Color(101f, 130f, 127f, 255f) / 255f;

                    QFamily_Btn.transform.GetChild(1).gameObject.SetActive(false);
                }
                break;
            default:
                break;
        }

    }

    private void ScrollerToDown()
    {
         // The mediator forwards this as a "MainMessageCommand" request with type UPDATEPAGE.
         QCMessageManager.instance.Dispatch(MainMessageMediator.UPDATEPAGE, null, MainMessageMediator.NAME);
    }

    
    /// <summary>
    /// These callbacks are passed into each MainMessageData. They forward the item's id, data or
    /// view to the mediator under the matching name.
    /// </summary>
    private void Delete_Click(string id)
    {
        QCMessageManager.instance.Dispatch(MainMessageMediator.DELETE_CLCIK, id, MainMessageMediator.NAME);
    }

    private void Select_Click(MainMessage.MainMessageData data)
    {
        QCMessageManager.instance.Dispatch(MainMessageMediator.SELECT_CLICK, data, MainMessageMediator.NAME);
    }

    private void Collect_Click(MainMessage.MainMessageData data)
    {
        QCMessageManager.instance.Dispatch(MainMessageMediator.COLLECT_CLICK, data, MainMessageMediator.NAME);
    }

    private void Long_Press(MainMessage.MessageItem item)
    {
        QCMessageManager.instance.Dispatch(MainMessageMediator.LONG_PRESS, item, MainMessageMediator.NAME);
    }

    private void Mask_Click()
    {
        QCMessageManager.instance.Dispatch(MainMessageMediator.MASK_CLICK, null, MainMessageMediator.NAME);
    }

    private void QMerchant_Click()
    {
        QCMessageManager.instance.Dispatch(MainMessageMediator.QMERCHANT_CLICK, null, MainMessageMediator.NAME);
    }

    private void QHome_Click()
    {
        QCMessageManager.instance.Dispatch(MainMessageMediator.QHOME_CLICK, null, MainMessageMediator.NAME);
    }

    private void QFriend_Click()
    {
        QCMessageManager.instance.Dispatch(MainMessageMediator.QFRIEND_CLICK, null, MainMessageMediator.NAME);
    }


    private void FourD_Click()
    {

        QCMessageManager.instance.Dispatch(MainMessageMediator.FOURD_CLICK, null, MainMessageMediator.NAME);
    }

    private void TwoD_Click()
    {
        QCMessageManager.instance.Dispatch(MainMessageMediator.TWOD_CLICK, null, MainMessageMediator.NAME);
    }

    private void QFamily_Click()
    {
        // Clears the data here, because the mediator's QFAMILY_CLICK case does not call ReshTab.
        RestData();
        QCMessageManager.instance.Dispatch(MainMessageMediator.QFAMILY_CLICK, null, MainMessageMediator.NAME);
    }


}
