/*
 * Builds the page for sharing a message with a memory circle. Awake looks up every child control
 * and loads the two share-toggle sprites, and Start wires the four buttons to dispatches through
 * QCMessageManager and fills the day dropdown. Data arrives as a Send4DMessageVO: RefreshData sets
 * up both scroll lists, and RefreshManuscript or RefreshFriend later resize one list each. The
 * item callbacks read the stored _voData to fill cells. The buttons only raise named messages and
 * leave the handling to whatever listens for them.
 */
using System;
using System.Collections.Generic;
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;
using RALNOZA;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;

/// <summary>
/// UI视图-消息分享至主页上共享记忆圈子
/// </summary>
public class ShareMessagePage : UIViewBase
{
    public const string NAME = "ShareMessage";


    public Button BackBtn;
    public Button SendBtn;
    public InputField InputField;
    public Button ShareBtn;
    public Text ShareText;
    public Button AddFriendBtn;
    public Dropdown TimeDrop;
    public LoopListView2 ScrollView;
    /// <summary>
    /// ItemTemplate backs each cover cell and ItemLoadingTemplate the single trailing add cell;
    /// OnGetItemByIndex also uses their names to pick and recognise them.
    /// </summary>
    public GameObject ItemTemplate;

    public GameObject ItemLoadingTemplate;

    public LoopListView2 FriendScroll;
    public GameObject FriendItem;

    private Sprite Opensprite;
    private Sprite Cloesesprite;
    /// <summary>
    /// True after OpenShare has switched to the closed sprite and the 独享 text, false in the shared
    /// state.
    /// </summary>
    private bool flag = false;

    /// <summary>
    /// Labels for TimeDrop, added in this order by RefreshDropDown, so dropdown index 0 is the
    /// one-day entry.
    /// </summary>
    private List<string> DayTime = new List<string>() { "1天", "3天", "5天", "7天", "10天", "15天", };

    /// <summary>
    /// The last vo passed in; both item callbacks index its lists, so it must be set before a list
    /// asks for cells.
    /// </summary>
    private Send4DMessageVO _voData;
    /// <summary>
    /// 第一步 调用框架、组件绑定的方法
    /// </summary>
    public void Awake()
    {
        // Paths are relative to this page; if a child is renamed, Find returns null and the
        // chained GetComponent throws.
        FriendScroll = transform.Find("Center/FriendScroll").GetComponent<LoopListView2>();
        FriendItem = transform.Find("Center/FriendScroll/Viewport/Content/FriendItem").gameObject;
        this.ScrollView = transform.Find("Center/Scroll View").GetComponent<LoopListView2>();
        ItemTemplate = transform.Find("Center/Scroll View/Viewport/Content/ImageItem").gameObject;
        ItemLoadingTemplate = transform.Find("Center/Scroll View/Viewport/Content/LoadMore").gameObject;
        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        SendBtn = transform.Find("Top/SendBtn").GetComponent<Button>();
        InputField = transform.Find("Center/InputField").GetComponent<InputField>();
        ShareBtn = transform.Find("Center/Share/ShareBtn").GetComponent<Button>();
        ShareText = transform.Find("Center/Share/ShareText").GetComponent<Text>();
        AddFriendBtn = transform.Find("Center/SelectFriend/AddFriendBtn").GetComponent<Button>();
        TimeDrop = transform.Find("Center/SelectFriend/Dropdown").GetComponent<Dropdown>();
        // Loaded once here and reused by every OpenShare toggle.
        Opensprite =  QCResourceManager.Load<Sprite>("Textrue/qiyoushezhi_button_dakai_default");
        Cloesesprite = QCResourceManager.Load<Sprite>("Textrue/qiyoushezhi_button_guanbi_default");
    }

    //分享、不分享的切换
    public void OpenShare()
    {
        // Each call flips between the two looks, so two calls return to the start: the first gives
        // the closed sprite with 独享, the second the open sprite with 分享.
        if(flag==false)
        {
            ShareBtn.transform.GetComponent<Image>().sprite = Cloesesprite;
            ShareText.text = "独享";
            flag = true;
        }
        else
        {
            ShareBtn.transform.GetComponent<Image>().sprite = Opensprite;
            ShareText.text = "分享";
            flag = false;
        }
    }

    /// <summary>
    /// 第二步 设置界面按钮点击
    /// </summary>
    public void Start()
    {
        // The null checks only guard the listener wiring; RefreshDropDown still runs and needs
        // TimeDrop.
        if (BackBtn != null)
        {
            BackBtn.onClick.AddListener(OnBackBtnClick);
        }
        if(SendBtn!=null)
        {
            SendBtn.onClick.AddListener(OnSendBtnClick);
        }
        if(ShareBtn!=null)
        {
            ShareBtn.onClick.AddListener(OnShareBtnClick);
        }
        if(AddFriendBtn!=null)
        {
            AddFriendBtn.onClick.AddListener(OnAddFriendBtnClick);
        }
        RefreshDropDown();
    }

    #region INPUT
    /// <summary>
    /// 点击添加琦友Btn
    /// </summary>
    private void OnAddFriendBtnClick()
    {
        QCMessageManager.instance.Dispatch("sharemessage_addfriendbtn_click", null, string.Empty);
    }

    /// <summary>
    /// 点击分享Btn
    /// </summary>
    private void OnShareBtnClick()
    {
        QCMessageManager.instance.Dispatch("sharemessage_sharebtn_click", null, string.Empty);
    }

    /// <summary>
    /// 点击发送Btn
    /// </summary>
    private void OnSendBtnClick()
    {
        QCMessageManager.instance.Dispatch("sharemessage_sendbtn_click", null, string.Empty);
    }

    /// <summary>
    /// 点击返回上一步
    /// </summary>
    private void OnBackBtnClick()
    {
        QCMessageManager.instance.Dispatch("sharemessage_backbtn_click", null, string.Empty);
    }

    #endregion

    #region OUTPUT

    /// <summary>
    /// 刷新劵的时间数据
    /// </summary>
    public void RefreshDropDown()
    {
        // Clearing first keeps a repeated call from stacking a second set of six options.
        this.TimeDrop.ClearOptions();
        if (this.DayTime.Count > 0)
        {
            foreach (var item in DayTime)
            {
                TimeDrop.AddOptions(new List<string>(){ item});
            }
        }     
    }

    /// <summary>
    /// 数据初始化
    /// </summary>
    public void RefreshData(Send4DMessageVO data)
    {
        _voData = data;
        // Both lists are initialised even when houseShareList is empty, so later SetListItemCount
        // calls run on lists that are set up.
        if (data.houseShareList != null)
        {
            // The extra slot is the trailing add cell: with three entries the list has four items,
            // indices 0 to 2 for covers and 3 for the add cell.
            ScrollView.InitListView(data.houseShareList.Count + 1, OnGetItemByIndex);
            FriendScroll.InitListView(-1, OnGetFriendItemByIndex);
        }
    }
     /// <summary>
    /// 刷新文章数据
    /// </summary>
    public void RefreshManuscript(Send4DMessageVO vo)
    {
        _voData = vo;
        DebugConsole.Log(vo.houseShareList.Count);
        // Same count rule as RefreshData, entries plus one add cell; RefreshAllShownItem then
        // re-runs OnGetItemByIndex for the visible cells so they read the new vo.
        ScrollView.SetListItemCount(vo.houseShareList.Count + 1, false);
        ScrollView.RefreshAllShownItem();
    }

    /// <summary>
    /// 刷新好友数据
    /// </summary>
    public void RefreshFriend(Send4DMessageVO vo)
    {
        _voData = vo;
        DebugConsole.Log(vo.receiverList.Count);
        // One slot more than there are receivers; OnGetFriendItemByIndex returns null for that
        // last slot.
        FriendScroll.SetListItemCount(vo.receiverList.Count + 1, false);
        FriendScroll.RefreshAllShownItem();
    }


    /// <summary>
    /// OutPut--获取稿件列表的单元格
    /// </summary>
    LoopListViewItem2 OnGetItemByIndex(LoopListView2 view, int index)
    {
        LoopListViewItem2 item = null;
        // Indexes outside the current count get no item.
        if (index < 0 || index >= view.ItemTotalCount)
        {
            return null;
        }
        // Only the last index takes the loading template; with ItemTotalCount 4 that is index 3.
        if (index < view.ItemTotalCount - 1)
        {
            item = view.NewListViewItem(ItemTemplate.name);
        }
        else
        {
            item = view.NewListViewItem(ItemLoadingTemplate.name);
        }
        var itemScript = item.GetComponent<ItemTemplateItem>();

        // The flag is only marked here, and no one-time setup runs for new items.
        if (item.IsInitHandlerCalled == false)
        {
            item.IsInitHandlerCalled = true;
        }
        if (_voData.houseShareList != null)
        {
            // Unity names an instantiated copy after its source with (Clone) appended, so
            // comparing names tells which template this pooled item came from.
            if (itemScript.name == ItemTemplate.name + "(Clone)")
            {
                itemScript.SetImage(_voData.houseShareList[index].coverUrl);
            }
            if (item.name == ItemLoadingTemplate.name + "(Clone)")
            {
                AddItem addItem = item.GetComponent<AddItem>();
                // The add cell's click runs OnAddClick.
                addItem.Init(OnAddClick);
            }
        } 
        return item;
    }

    LoopListViewItem2 OnGetFriendItemByIndex(LoopListView2 view, int index)
    {
        LoopListViewItem2 item = null;
        if (index < 0 || index >= view.ItemTotalCount)
        {
            return null;
        }
        if (index < view.ItemTotalCount - 1)
        {
            item = view.NewListViewItem(FriendItem.name);
        }
        else
        {
            // The last slot yields no item, so only indices below receiverList.Count produce
            // friend cells.
            return null;              
        }
        var itemScript = item.GetComponent<FriendItem>();

        if (item.IsInitHandlerCalled == false)
        {
            item.IsInitHandlerCalled = true;
        }
        if (_voData.receiverList != null)
        {
            if (itemScript.name == FriendItem.name + "(Clone)")
            {
                // The cell shows the receiver at the same index as the list slot.
                itemScript.Init(_voData.receiverList[index]);
            }
        }
        return item;
    }

    #endregion

    /// <summary>
    /// 按钮回调点击
    /// </summary>
    private void OnAddClick()
    {
        // Raised from the trailing add cell of the cover list.
        QCMessageManager.instance.Dispatch("sharemessage_addqc4dbtn_click", null, string.Empty);
    }
    /// <summary>
    /// 第三步 调用界面主初始化方法。(继承虚方法 初始化自动调用 )。
    /// 初始化执行顺序第一。
    /// </summary>
    public override void Init()
    {

    }

    /// <summary>
    /// （重写虚方法）差数据
    /// </summary>
    public override void SetData(object data)
    {
    }
}
