/*
 * Shows a searchable list of communities. The page turns button presses, finished search input and
 * cell taps into QCMessageManager dispatches. The mediator forwards each of those names to the
 * CommunitySelectListCommand notification, with the incoming name as the type, so one command
 * handles every case. Results come back through SetData, which rebuilds the backing SmallList from
 * a BackCommunitySelectListVO and reloads the EnhancedScroller. The scroller then pulls counts,
 * sizes and recycled cell views from the page, which acts as its delegate. SelectTemplateItem
 * shows one village and, when tapped, calls the callback stored in its row data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using RALNOZA.Core.Manager.Resource;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using RALNOZA.Core.Manager;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Community;


public class CommunitySelectListMediator : Mediator
{

    public new const string NAME = "CommunitySelectListMediator";


    public const string COMMUNITYSELECTLIST_BACK_CLICK = "communityselectlist_back_click";

    public const string COMMUNITYSELECTLIST_SELECTCITY_CLICK = "communityselectlist_selectcity_click";

    public const string COMMUNITYSELECTLIST_SERACH_CLICK = "communityselectlist_serach_click";

    public const string COMMUNITYSELECTLIST_SELECT_HOUSE = "communityselectlist_select_house";

    public const string COMMUNITYSELECTLIST_NOFIND_HOUSE = "communityselectlist_nofind_house";



    public CommunitySelectListMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {

    }
 
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            COMMUNITYSELECTLIST_BACK_CLICK,
            "view_enter_event",
            COMMUNITYSELECTLIST_SELECTCITY_CLICK,
            COMMUNITYSELECTLIST_SERACH_CLICK,
            "net_api_succeedresource/village/v1/search",
            COMMUNITYSELECTLIST_SELECT_HOUSE,
            COMMUNITYSELECTLIST_NOFIND_HOUSE,
        };
    }

     
    /// <summary>
    /// Back and select-city send no body. The other cases pass the body through unchanged, such as
    /// the typed search text, the search response or the tapped row data.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case COMMUNITYSELECTLIST_BACK_CLICK:
                SendNotification("CommunitySelectListCommand", null, COMMUNITYSELECTLIST_BACK_CLICK);
                break;
            case "view_enter_event":
                SendNotification("CommunitySelectListCommand", notification.Body, "view_enter_event");
                break;
            case COMMUNITYSELECTLIST_SELECTCITY_CLICK:
                SendNotification("CommunitySelectListCommand", null, COMMUNITYSELECTLIST_SELECTCITY_CLICK);
                break;
            case COMMUNITYSELECTLIST_SERACH_CLICK:
                SendNotification("CommunitySelectListCommand", notification.Body, COMMUNITYSELECTLIST_SERACH_CLICK);
                break;
            // The search API success notification is listened for here, so the response reaches
            // the command through the same route as a UI event.
            case "net_api_succeedresource/village/v1/search":
                SendNotification("CommunitySelectListCommand", notification.Body, "net_api_succeedresource/village/v1/search");
                break;
            case COMMUNITYSELECTLIST_SELECT_HOUSE:
                SendNotification("CommunitySelectListCommand", notification.Body, COMMUNITYSELECTLIST_SELECT_HOUSE);
                break;
            case COMMUNITYSELECTLIST_NOFIND_HOUSE:
                SendNotification("CommunitySelectListCommand", notification.Body, COMMUNITYSELECTLIST_NOFIND_HOUSE);
                break;

        }
    }

    /// <summary>
    /// Null when the view component is not a CommunitySelectListPage.
    /// </summary>
    public CommunitySelectListPage view
    {
        get
        {
            return ViewComponent as CommunitySelectListPage;
        }
    }




}

/// <summary>
/// Serves as the scroller's delegate over _data. The rows are rebuilt only through SetData and
/// emptied only through SetData or Refesh.
/// </summary>
public class CommunitySelectListPage : UIViewBase, IEnhancedScrollerDelegate
{

    public new const string NAME = "CommunitySelectList";

    public Button BackBtn;

    public Button SelectCityBtn;

    public Text CityName;

    public InputField Search_InputF;

    /// <summary>
    /// Backing rows for the scroller: CommunityListData rows use the select template, and any other
    /// CommunityData row uses the not-found template.
    /// </summary>
    private SmallList<CommunityData> _data;

    private EnhancedScroller ScrollRect;

    private EnhancedScrollerCellView CommunityListCell;

    private EnhancedScrollerCellView FloorCell;


    public CommunitySelectListPage()
    {


    }

    /// <summary>
    /// Children are found by fixed paths and both cell prefabs are loaded through
    /// QCResourceManager. If a path no longer matches, Find returns null and the chained
    /// GetComponent throws, so the null checks below only cover a missing component.
    /// </summary>
    public void Awake()
    {
        _data = new SmallList<CommunityData>();
        ScrollRect = transform.Find("Center/Content/QCList").GetComponent<EnhancedScroller>();
        CommunityListCell = QCResourceManager.Load("Prefabs/CommunitySelectList/SelectTemplate").GetComponent<EnhancedScrollerCellView>();
        FloorCell = QCResourceManager.Load("Prefabs/CommunitySelectList/NotFindTemplate").GetComponent<EnhancedScrollerCellView>();

        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        if (BackBtn != null)
        {
            BackBtn.onClick.AddListener(OnBackBtn);
        }

        SelectCityBtn = transform.Find("Center/SelectBox/SelectCityBtn").GetComponent<Button>();
        if (SelectCityBtn != null)
        {
            SelectCityBtn.onClick.AddListener(OnSelectCityBtn);
        }

        CityName = transform.Find("Center/SelectBox/SelectCityBtn/Image/CityName").GetComponent<Text>();

        Search_InputF = transform.Find("Center/SelectBox/InputField").GetComponent<InputField>();
        // onEndEdit fires when editing ends, so a search is dispatched with the full text, which
        // may be an empty string.
        Search_InputF.onEndEdit.AddListener(OnSerach);
    }

    private void OnSerach(string arg0)
    {
        QCMessageManager.instance.Dispatch(CommunitySelectListMediator.COMMUNITYSELECTLIST_SERACH_CLICK, arg0, string.Empty);
    }

    private void OnSelectCityBtn()
    {
        QCMessageManager.instance.Dispatch(CommunitySelectListMediator.COMMUNITYSELECTLIST_SELECTCITY_CLICK, null, string.Empty);

    }

    private void OnBackBtn()
    {
        QCMessageManager.instance.Dispatch(CommunitySelectListMediator.COMMUNITYSELECTLIST_BACK_CLICK, null, string.Empty);
    }

    /// <summary>
    /// The search box is emptied each time the page is enabled, so a not-found row built later
    /// carries only text typed since then.
    /// </summary>
    private void OnEnable()
    {
        ClearInput();

    }

    /// <summary>
    /// Empties the rows and reloads, leaving zero cells, not even the not-found row.
    /// </summary>
    public void Refesh()
    {
        _data.Clear();
        ScrollRect.ReloadData(0f, true);
    }

    /// <summary>
    /// The delegate is set here in Start, so the scroller has no source of cells until Start has
    /// run.
    /// </summary>
    public void Start()
    {
        ScrollRect.Delegate = this;
    }

    public void ClearInput()
    {
        Search_InputF.text = string.Empty;
    }

    public override void Init()
    {

    }

    /// <summary>
    /// _data is always emptied first. A null value reloads nothing. Any other value must be a
    /// BackCommunitySelectListVO, because another type becomes null through as and ReshListContect
    /// then dereferences it.
    /// </summary>
    public override void SetData(object data)
    {
        if (_data == null)
        {
            _data = new SmallList<CommunityData>();
        }
        if (_data.Count > 0)
        {
            _data.Clear();
        }
        if (data != null)
        {
            ReshListContect(data as BackCommunitySelectListVO);
            DebugConsole.Log("界面数据初始化");
        }
    }


    #region EnhancedScroller Handlers
    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return _data.Count;
    }

    /// <summary>
    /// Both row kinds are 121 units tall, so the type check does not change the size.
    /// </summary>
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        CommunityData _cellData = _data[dataIndex];

        if (_cellData is CommunityListData)
        {
            return 121f;
        }else
            return 121f;
    }

    /// <summary>
    /// Picks the prefab by row type and asks the scroller for a view of it, which may be recycled,
    /// so SetData has to refill it every time. The GameObject is renamed to tell the two kinds
    /// apart.
    /// </summary>
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        CommunityItem cellView = null;

        CommunityData _cellData = _data[dataIndex];

        if (_cellData is CommunityListData)
        {
            cellView = scroller.GetCellView(CommunityListCell) as SelectTemplateItem;
            cellView.name = "SelectTemplate";
        }
        else
        {
            cellView = scroller.GetCellView(FloorCell) as NotFindTemplateItem;
            cellView.name = "Floor";
        }
        cellView.SetData(_data[dataIndex]);
        return cellView;
    }
    #endregion

    /// <summary>
    /// Appends villages in response order and always adds one CommunityFloorData last. Three
    /// villages give four rows, and an empty villageList gives just the not-found row. The last row
    /// captures Search_InputF.text as it is at this moment.
    /// </summary>
    private void ReshListContect(BackCommunitySelectListVO communitylist)
    {
        for (int i = 0; i < communitylist.villageList.Count; i++)
        {
            _data.Add(new CommunityListData(
                communitylist.villageList[i].name,
                communitylist.villageList[i].description,
                communitylist.villageList[i].houseCount,
                communitylist.villageList[i].id,
                communitylist.villageList[i].addrFullInfo,
                communitylist.villageList[i].aliases,
                communitylist.villageList[i].longitude,
                communitylist.villageList[i].latitude,
                Community_Click));
        }
        _data.Add(new CommunityFloorData(NofindCommunity_Click, Search_InputF.text));
        // 0f puts the scroll position back at the start after the rows are rebuilt.
        ScrollRect.ReloadData(0f, true);       
    }

    /// <summary>
    /// Callback stored in every village row. The tapped row's data becomes the SELECT_HOUSE body.
    /// </summary>
    private void Community_Click( CommunityListData communitylistdata )
    {
        QCMessageManager.instance.Dispatch(CommunitySelectListMediator.COMMUNITYSELECTLIST_SELECT_HOUSE, communitylistdata, string.Empty);
    }

    /// <summary>
    /// Callback of the not-found row. The string it receives is passed on as the NOFIND_HOUSE body.
    /// </summary>
    private void NofindCommunity_Click(string name)
    {
        QCMessageManager.instance.Dispatch(CommunitySelectListMediator.COMMUNITYSELECTLIST_NOFIND_HOUSE, name, string.Empty);
    }
 }


namespace Community
{
    /// <summary>
    /// Cell view for one village row. The cellIdentifier set in Awake is what the scroller uses to
    /// recycle views of this prefab.
    /// </summary>
    public class SelectTemplateItem : CommunityItem
    {
        private Text Name;

        private Text Info;

        private Text Num;

        private Button enterCommunity;

        private CommunityListData _communitylistdata;

        private Action<CommunityListData> Community_Event;

        private void Awake()
        {
            Name = transform.Find("CommunityName").GetComponent<Text>();
            Info = transform.Find("CommunityInfo").GetComponent<Text>();
            Num = transform.Find("CommunityNum").GetComponent<Text>();
            // The Button is looked up on the cell's own GameObject, so a tap on the cell itself
            // triggers OnenterCommunity.
            enterCommunity = this.GetComponent<Button>();
            if (enterCommunity != null)
            {
                enterCommunity.onClick.AddListener(OnenterCommunity);
            }
            cellIdentifier = "SelectTemplateItem";
        }

        /// <summary>
        /// Expects a CommunityListData. The callback is copied from the row, so after recycling, a
        /// tap reports whichever row the view last showed.
        /// </summary>
        public override void SetData(CommunityData data)
        {
            _communitylistdata = data as CommunityListData;

            Name.text = _communitylistdata.CommunityName;

            Info.text = _communitylistdata.CommunityInfo;
            
            Num.text = _communitylistdata.CommunityNum.ToString();
            Community_Event = _communitylistdata.Community_Event;

        }

        private void OnenterCommunity()
        {
            Community_Event(_communitylistdata);
        }
    }
}
