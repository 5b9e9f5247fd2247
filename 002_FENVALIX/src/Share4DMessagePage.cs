/*
 * A page with two recycled scroll lists, one of picture tiles ending in an add tile and one of
 * receiver rows, whose buttons only send named messages on the message manager. Awake finds every
 * widget by a fixed path, Start wires the buttons, and RefreshData must run once to set up both
 * lists before RefreshFriend or RefreshManuscript resize them. Each refresh replaces the stored
 * data object that the item callbacks read by index.
 */
using UnityEngine;
using UnityEngine.UI;
using RALNOZA;
using RALNOZA.Core.Manager;
using SuperScrollView;
using DG.Tweening;
using RALNOZA.Core;

public class Share4DMessagePage : UIViewBase 
{
    public const  string NAME = "Share4DMessage";
    #region 变量声明
    public Button BackBtn;
    public Button SendBtn;
    public InputField InputField;
    public Button AddFriendBtn;
    public LoopListView2 ScrollView;
    public GameObject ItemTemplate;
    public GameObject ItemLoadingTemplate;
    public LoopListView2 FriendScroll;
    public GameObject FriendItem;
    Send4DMessageVO _voData;
    #endregion

    #region 初始化
    public void Awake()
    {
        FriendScroll = this.transform.Find("Center/FriendScroll").GetComponent<LoopListView2>();
        FriendItem = this.transform.Find("Center/FriendScroll/Viewport/Content/FriendItem").gameObject;
        ScrollView = this.transform.Find("Center/Scroll View").GetComponent<LoopListView2>();
        ItemTemplate = this.transform.Find("Center/Scroll View/Viewport/Content/ImageItem").gameObject;
        ItemLoadingTemplate = this.transform.Find("Center/Scroll View/Viewport/Content/LoadMore").gameObject;
        BackBtn = this.transform.Find("Top/BackBtn").GetComponent<Button>();
        SendBtn = this.transform.Find("Top/SendBtn").GetComponent<Button>();
        InputField = this.transform.Find("Center/InputField").GetComponent<InputField>();
        AddFriendBtn = this.transform.Find("Center/SelectFriend/AddFriendBtn").GetComponent<Button>();
    }

    public void Start()
    {
        if (BackBtn != null)
        {
            BackBtn.onClick.AddListener(OnBackBtnClick);
        }
        if (SendBtn != null)
        {
            SendBtn.onClick.AddListener(OnSendBtnClick);
        }
        if (AddFriendBtn != null)
        {
            AddFriendBtn.onClick.AddListener(OnAddFriendBtnClick);
        }
    }
    public void RefreshFriend(Send4DMessageVO vo)
    {
        _voData = vo;
        DebugConsole.Log(vo.receiverList.Count);
        // One slot more than the receiver count; OnGetFriendItemByIndex returns no item for that
        // final index.
        FriendScroll.SetListItemCount(vo.receiverList.Count + 1);
        FriendScroll.RefreshAllShownItem();
    }
    public void RefreshManuscript(Send4DMessageVO vo)
    {
        _voData = vo;
        DebugConsole.Log(vo.fourDCollectionData.Count);
        // The extra slot is the add tile at the end of the picture list.
        ScrollView.SetListItemCount(vo.fourDCollectionData.Count + 1);
        ScrollView.RefreshAllShownItem();
    }
    #endregion

    #region 操作方法
    public void RefreshData(Send4DMessageVO data)
    {
        _voData = data;
        // Both lists are set up only when the collection has at least one entry.
        if (data.fourDCollectionData.Count > 0) 
        {
            // Example: 3 entries give 4 slots; indices 0–2 use ImageItem and index 3 uses
            // LoadMore.
            ScrollView.InitListView(data.fourDCollectionData.Count + 1, new System.Func<LoopListView2, int, LoopListViewItem2>(OnGetItemByIndex));
            FriendScroll.InitListView(-1, new System.Func<LoopListView2, int, LoopListViewItem2>(OnGetFriendItemByIndex));
        }
    }
    LoopListViewItem2 OnGetItemByIndex(LoopListView2 view, int index)
    {
        LoopListViewItem2 item = null;
        if (index < 0 || index >= view.ItemTotalCount)
        {
            return null;
        }
        if (index < view.ItemTotalCount - 1)
        {
            item = view.NewListViewItem(ItemTemplate.name);
        }
        else
        {
            item = view.NewListViewItem(ItemLoadingTemplate.name);
        }
        var mGetItem = item.GetComponent<ItemTemplateItem>();
        if (!item.IsInitHandlerCalled)
        {
            item.IsInitHandlerCalled = true;
        }
        if (_voData.fourDCollectionData != null)
        {
            // Instantiated copies carry the template name plus "(Clone)", and that name is how the
            // two kinds of pooled item are told apart here.
            if (mGetItem.name == ItemTemplate.name + "(Clone)")
            {
                // Picture data is indexed like the list, so index must stay below the collection's
                // count.
                if(string.IsNullOrEmpty(_voData.fourDCollectionData[index].coverUrl))
                {
                    DebugConsole.Log("数据为空，啥也展示不了");
                }
                else
                {
                    mGetItem.SetImage(_voData.fourDCollectionData[index].coverUrl);
                }    
            }
            if (item.name == ItemLoadingTemplate.name + "(Clone)")
            {
                AddItem addItem = item.GetComponent<AddItem>();
                // Init runs each time the tile is fetched and replaces its callback, so a click
                // sends the add message.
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
            // The last slot has no template, so the list gets no item for it.
            return null;
        }
        var mGetItem = item.GetComponent<FriendItem>();
        if (!item.IsInitHandlerCalled)
        {
            item.IsInitHandlerCalled = true;
        }
        if (_voData.receiverList != null && mGetItem.name == FriendItem.name + "(Clone)")
        {
            mGetItem.Init(_voData.receiverList[index]);
        }
        return item;
    }
    void OnAddClick()
    {
        DebugConsole.Log("准备去选稿件");
        // Each click handler only sends a fixed message name with no payload and changes no state
        // on the page.
        QCMessageManager.instance.Dispatch("share4dmessage_add4dmessagebtn_click");
    }
    void OnAddFriendBtnClick()
    {
        QCMessageManager.instance.Dispatch("share4dmessage_addfriendbtn_click");
    }
    void OnSendBtnClick()
    {
        QCMessageManager.instance.Dispatch("share4dmessage_sendbtn_click");
    }
    void OnBackBtnClick()
    {
        QCMessageManager.instance.Dispatch("share4dmessage_backbtn_click");
    }
    #endregion

    #region 虚方法
    /// <summary>
    /// Both overrides are empty; data comes in through RefreshData and the two Refresh methods
    /// instead.
    /// </summary>
    public override void Init()
    {
    }

    public override void SetData(object data)
    {
        
    }

    #endregion
}
