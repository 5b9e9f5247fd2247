/*
 * Shows the account balance and a paged bill list in a recycling scroll view, with a pull-up
 * loading slot after the last record. Clicks and next-page requests go out as QCMessageManager
 * messages. Data comes back through RefreshData for the first page and RefreshLoadMore for later
 * pages. The list always has one more item than there are records; that extra index is the loading
 * tip. Its height switches between 0 and _loadingTipsItemHeight as _loadingTipsStatus moves from
 * None to WaitRelease while dragging, to WaitLoad on release, and back to None when data arrives.
 * RefreshData must run first, because it sets _voData and attaches the drag callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using SuperScrollView;
using DG.Tweening;
using System.Linq;
using RALNOZA.Core.Manager;
using Object = UnityEngine.Object;

public class MyAssetsPage : UIViewBase
{
    public const string NAME = "MyAssets";

    #region [UI]

    /// <summary>
    /// The recycling list, filled by OnGetItemByIndex; both RefreshData and OnLoadMoreFinished set
    /// its count to the record count plus one.
    /// </summary>
    public LoopListView2 ScrollView;
    /// <summary>
    /// The GameObject names of this template and the loading template are passed to NewListViewItem
    /// to choose which item prefab to create.
    /// </summary>
    public GameObject ItemTemplate;
   
    public GameObject ItemLoadingTemplate;
    public List<GameObject> LoopListView2 = new List<GameObject>();

    public Button Backbtn;
    public Text MoneyText;
    public Button RechargeBtn;

    
    #endregion

    /// <summary>
    /// Pull-to-load state; OnDraging and OnEndDrag act only in None or WaitRelease, so they do
    /// nothing while a page request is in WaitLoad.
    /// </summary>
    private ELoadingTipStatus _loadingTipsStatus = ELoadingTipStatus.None;
    /// <summary>
    /// Used both as the pull distance that arms loading and as the height the loading tip expands
    /// to.
    /// </summary>
    private float _loadingTipsItemHeight = 117;

    /// <summary>
    /// The records currently shown; index i maps to list item i.
    /// </summary>
    private List<BillVO> _itemData = new List<BillVO>();
    
    /// <summary>
    /// Paging info from the last response, read by OnGetItemByIndex and LoadMore.
    /// </summary>
    private BackBillListVO _voData;

    public MyAssetsPage(){}

    #region [Unity_Base]
    //由于UIManager的设计为隐藏关闭,因此Awake、Start亦只会执行一次

    public void Awake()
    {
        Backbtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        MoneyText = transform.Find("Top/MoneyText").GetComponent<Text>();
        RechargeBtn = transform.Find("Center/RechargeBtn").GetComponent<Button>();

        ScrollView = transform.Find("Center/BillList/Scroll View").GetComponent<LoopListView2>();
        ItemTemplate = transform.Find("Center/BillList/Scroll View/Viewport/Content/BillItem" ).gameObject;
        ItemLoadingTemplate = transform.Find("Center/BillList/Scroll View/Viewport/Content/Loading").gameObject;
        
    }

    
    /// <summary>
    /// 获取物体
    /// </summary>
    public void FindGameObject()
    {
        transform.Find(string.Empty);
    }
	
    public void Start()
    {
        if (Backbtn != null)
        {
            Backbtn.onClick.AddListener(OnBackBtnClick);
        }
        if (RechargeBtn != null)
        {
            RechargeBtn.onClick.AddListener(OnRechargeBtnClick);
        }
     }
    
    #endregion

    #region [回调]
    
    #region [Page_SetData]

    public void RefrushAssets(double money)
    {
        // Uses default double formatting, so 12.5 shows as "12.5" with no fixed decimals.
        MoneyText.text = money.ToString();
    }

    public void RefreshData(BackBillListVO data)
    {
        _itemData.Clear();
        // An empty records list returns here, so the scroll view is not reinitialised and no drag
        // callbacks are attached.
        if (data.records.Count >= 1)
        {
            _voData = data;
            _itemData = data.records;
            // Count + 1 reserves the final index for the loading tip.
            ScrollView.InitListView(_itemData.Count+1, OnGetItemByIndex);
            ScrollView.mOnBeginDragAction = OnBegingDrag;
            ScrollView.mOnDragingAction = OnDraging;
            ScrollView.mOnEndDragAction = OnEndDrag;
            
        }
        else
        {
            return;
        }
    }    
    #endregion

    #region [Scroll_View]
    /// <summary>
    /// Attached to drag start but does nothing.
    /// </summary>
    void OnBegingDrag()
    {
    }

    void OnDraging()
    {
        //加载中或者列表为空 不再进行刷新
        if (ScrollView.ShownItemCount == 0)
        {
            return;
        }
        // Ignores drags while a request is pending (WaitLoad).
        if (_loadingTipsStatus != ELoadingTipStatus.None && _loadingTipsStatus != ELoadingTipStatus.WaitRelease)
        {
            return;
        }
        // Continues only while the loading slot at index Count is on screen.
        LoopListViewItem2 item = ScrollView.GetShownItemByItemIndex(_itemData.Count);
        if (item == null)
        {
            return;
        }
        LoopListViewItem2 curItem = ScrollView.GetShownItemByItemIndex(_itemData.Count - 1);  //取最后一个item
        if (curItem == null)
        {
            return;
        }
        // The bottom-left corner y of the last record, in viewport coordinates, shows how far the
        // list has been pulled past its end.
        float dist =
            ScrollView.GetItemCornerPosInViewPort(curItem, ItemCornerEnum.LeftBottom).y; //取左下角位置
        // Example: with a viewport size of 800 and a corner y of -690, the sum is 110, below 117,
        // so the tip stays collapsed; at -680 the sum is 120 and loading is armed.
        if (dist + ScrollView.ViewPortSize >= _loadingTipsItemHeight)  //是否完全显示Loading框
        {
            if (_loadingTipsStatus != ELoadingTipStatus.None)
            {
                return;
            }
            // Armed once per pull; repeated drag frames above the threshold return early at the
            // check above.
            _loadingTipsStatus = ELoadingTipStatus.WaitRelease;
            UpdateLoadingTip(item);
           
        }
        else
        {
            if (_loadingTipsStatus != ELoadingTipStatus.WaitRelease)
            {
                return;
            }
            // Pulled back under the threshold before release, so the tip is disarmed and collapses
            // again.
            _loadingTipsStatus = ELoadingTipStatus.None;
            UpdateLoadingTip(item);
        }
    }

    void OnEndDrag()
    {
        if (ScrollView.ShownItemCount == 0)
        {
            return;
        }

        if (_loadingTipsStatus != ELoadingTipStatus.None && _loadingTipsStatus != ELoadingTipStatus.WaitRelease)
        {
            return;
        }
        LoopListViewItem2 item = ScrollView.GetShownItemByItemIndex(_itemData.Count);
        if (item == null)
        {
            return;
        }
        // Tells the list the loading item's height may have changed so it lays out again.
        ScrollView.OnItemSizeChanged(item.ItemIndex);
        if (_loadingTipsStatus != ELoadingTipStatus.WaitRelease)
        {
            return;
        }
        // Released while armed: request the next page.
        LoadMore(item);
    }
    /// <summary>
    /// 下一页 刷新数据
    /// </summary>
    /// <param name="rData"></param>
    public void RefreshLoadMore(BackBillListVO rData)
    {
        // The response's records replace the whole shown list, so the list shows exactly the
        // records this response carries.
        _voData = rData;
        _itemData = rData.records;
        OnLoadMoreFinished();
    }
    
      void OnLoadMoreFinished()
    {
        // Stops scroll inertia so the list is not still moving while it is resized.
        ScrollView.GetComponent<ScrollRect>().StopMovement();
        _loadingTipsStatus = ELoadingTipStatus.None;
        // With nothing on screen the status is reset but the item count is left unchanged.
        if (ScrollView.ShownItemCount == 0)
        {
            return;
        }
        // Keeps the count at records plus one; false keeps the current scroll position.
        ScrollView.SetListItemCount(_itemData.Count + 1, false);
        ScrollView.RefreshAllShownItem();
    }

    /// <summary>
    /// 刷新item
    /// </summary>
    /// <param name="item"></param>
    void UpdateLoadingTip(LoopListViewItem2 item)
    {
        if (item == null)
        {
            return;
        }
        // Items without a LoopItemLoading component are left unchanged.
        LoopItemLoading itemScript = item.GetComponent<LoopItemLoading>();
        if (itemScript == null)
        {
            return;
        }
        itemScript.SetState(_loadingTipsStatus);
        if (_loadingTipsStatus == ELoadingTipStatus.None) //未开始上拉
        {
            // Height 0 keeps the slot in the list but makes it invisible.
            item.CachedRectTransform.SetSizeWithCurrentAnchors(
                RectTransform.Axis.Vertical, 0);
        }
        else if (_loadingTipsStatus == ELoadingTipStatus.WaitRelease) //上拉准备加载
        {
            item.CachedRectTransform.SetSizeWithCurrentAnchors(
                RectTransform.Axis.Vertical, _loadingTipsItemHeight);
        }
        else if (_loadingTipsStatus == ELoadingTipStatus.WaitLoad) //正在加载
        {
            item.CachedRectTransform.SetSizeWithCurrentAnchors(
                RectTransform.Axis.Vertical, _loadingTipsItemHeight);
        }
    }
    
    //获取item
    LoopListViewItem2 OnGetItemByIndex(LoopListView2 view, int index)
    {
        if (index < 0)
        {
            return null;
        }
        
       
        
        
        LoopListViewItem2 item = null;
        if (index == _itemData.Count)
        {
            //最后一页,不应该再显示下面的加载框 
            if (_voData.pageNo > 0 &&  _voData.IsLastPage())
            {
                DebugConsole.Log("最后一页,不再显示Loading");
                return null;
            }
            item = view.NewListViewItem(ItemLoadingTemplate.name);
            UpdateLoadingTip(item);
            return item;
        }

        if (_itemData.Count > index)
        {
            item = view.NewListViewItem(ItemTemplate.name);
            BillItem itemScript = item.GetComponent<BillItem>();
            // The flag is only marked; no one-time setup runs here.
            if (item.IsInitHandlerCalled == false)
            {
                item.IsInitHandlerCalled = true;
            }
            // Each reuse of a recycled item is reinitialised with its record and index.
            itemScript.Init(_itemData[index], index);
            return item;
        }
        return null;
    }

    /// <summary>
    /// 加载下一页
    /// </summary>
    /// <param name="item"></param>
    void LoadMore(LoopListViewItem2 item)
    {
        // Requests a page only with loaded paging data, at least one page in total, and pages
        // still left.
        if (_voData != null && _voData.totalPage > 0 && !_voData.IsLastPage())
        {
            DebugConsole.Log("LoadMore!!!");
            // Entering WaitLoad blocks the drag handlers until OnLoadMoreFinished resets the state
            // to None.
            _loadingTipsStatus = ELoadingTipStatus.WaitLoad;
            UpdateLoadingTip(item);
            // The payload is the next page number, e.g. pageNo 2 requests 3.
            QCMessageManager.instance.Dispatch("myassets_drag_loadmore",_voData.pageNo+1);
        }
        else
        {
            DebugConsole.Log("No More");
        }
    }
    #endregion

    #region [Click]

    void OnRechargeBtnClick()
    {
        // The message name the page's listeners react to; the back button uses the same pattern
        // below.
        QCMessageManager.instance.Dispatch("myassets_rechargebtn_click");
    }
    void OnBackBtnClick()
    {
        QCMessageManager.instance.Dispatch("myassets_backbtn_click");
    }
    #endregion

    #endregion

    /// <summary>
    /// 初始页面
    /// </summary>
    public override void Init()
    {
    
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="data"></param>
    public override void SetData(object data)
    {
    }
}
