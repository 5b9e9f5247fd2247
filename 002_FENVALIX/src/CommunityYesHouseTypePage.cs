/*
 * Shows one community's built house types in a scrolling list, four per row, with room-count and
 * area filter panels. Init requests the first page of 32 records. Each response reaches SetData,
 * which appends the records to TotalData and regroups them into AllData rows for the scroller
 * callbacks. When the last row is built, GetCellView dispatches a message asking for the next
 * page. Buttons, toggles and item clicks only dispatch QCMessageManager messages; picking a filter
 * toggle also clears both lists, so the next response starts a fresh list at the top.
 */
using EnhancedUI.EnhancedScroller;
using RALNOZA.Core.Manager;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI;
using UnityEngine.EventSystems;


public class CommunityYesHouseTypePage : UIViewBase,IPointerClickHandler,IEnhancedScrollerDelegate
{
    public const string NAME = "CommunityYesHouseType";

    /// <summary>
    /// Row count at which the last next-page request was dispatched. GetCellView asks again only
    /// once AllData grows past it, and RestData sets it back to 0.
    /// </summary>
    int Count;
    /// <summary>
    /// Row count after the previous ReshListView. A value of 0 marks the next response as a fresh
    /// list that reloads at the top.
    /// </summary>
    int lastcount;
    int nowcount;

    /// <summary>
    /// 返回数据Data
    /// </summary>
    List<Community.YesHouseTypeData> TotalData;

    /// <summary>
    /// 滑动列表的数据Data集合
    /// </summary>
    SmallList<List<Community.Data>> AllData;

    /// <summary>
    /// 滑动列表
    /// </summary>
    EnhancedScroller Scroller;

    /// <summary>
    /// 滑动列表单个cell视图预设
    /// </summary>
    EnhancedScrollerCellView OneCell;
    /// <summary>
    /// Prefabs for rows holding two, three and four items. GetCellView picks one of OneCell to
    /// FourCell by the row's item count.
    /// </summary>
    EnhancedScrollerCellView TwoCell;
    EnhancedScrollerCellView ThreeCell;
    EnhancedScrollerCellView FourCell;

    /// <summary>
    /// 后退按钮
    /// </summary>
    public Button BackBtn;

    /// <summary>
    /// 筛选条件 户型按钮
    /// </summary>
    public Button HousewearBtn;

    /// <summary>
    /// 筛选条件 面积按钮
    /// </summary>
    public Button AreaBtn;

    /// <summary>
    /// 地图上显示按钮
    /// </summary>
    public Button MapAdressBtn;

    /// <summary>
    /// 创建户型按钮
    /// </summary>
    public Button CreatHouseTypeBtn;

    /// <summary>
    /// 标题 xx小区列表
    /// </summary>
    public Text Title;

    /// <summary>
    /// 小区地址 
    /// </summary>
    public Text CommunityAdress;

    /// <summary>
    /// 已建4D户型数量
    /// </summary>
    public Text Community4DNum;

    /// <summary>
    /// 筛选条件 户型
    /// </summary>
    public Text Housewear;

    /// <summary>
    /// 筛选条件 面积
    /// </summary>
    public Text Area;

    /// <summary>
    /// 小区数据类
    /// </summary>
    public CommunityListData communityListData;

    //---------扣押在在Image上的多选框-始---------//

    /// <summary>
    /// 户型筛选框
    /// </summary>
    public RectTransform HouseSelect;

    /// <summary>
    /// 面积筛选框
    /// </summary>
    public RectTransform AreaSelect;

    /// <summary>
    /// 户型筛选框 Group
    /// </summary>
    public ToggleGroup HouseGroup;

    /// <summary>
    /// 不限
    /// </summary>
    public Toggle HouseUnlimited;

    /// <summary>
    /// 一室
    /// </summary>
    public Toggle Oneresidence;

    /// <summary>
    /// 二室
    /// </summary>
    public Toggle Tworesidence;

    /// <summary>
    /// 三室
    /// </summary>
    public Toggle Threeresidence;

    /// <summary>
    /// 四室
    /// </summary>
    public Toggle Fourresidence;

    /// <summary>
    /// 5室及以上
    /// </summary>
    public Toggle MorethanFiveresidence;

    /// <summary>
    /// 面积筛选框 Group
    /// </summary>
    public ToggleGroup AreaGroup;

    /// <summary>
    /// 不限
    /// </summary>
    public Toggle AreaUnlimited;

    /// <summary>
    /// 50平米及以下
    /// </summary>
    public Toggle Area50below;

    /// <summary>
    /// 50到70平米
    /// </summary>
    public Toggle Area50to70;

    /// <summary>
    /// 70到90平米
    /// </summary>
    public Toggle Area70to90;

    /// <summary>
    /// 90到110平米
    /// </summary>
    public Toggle Area90to110;

    /// <summary>
    /// 110到130平米
    /// </summary>
    public Toggle Area110to130;

    /// <summary>
    /// 130到150平米
    /// </summary>
    public Toggle Area130to150;

    /// <summary>
    /// 150到200平米
    /// </summary>
    public Toggle Area150to200;

    /// <summary>
    /// 200平米以上
    /// </summary>
    public Toggle Morethan200;

    //---------扣押在在Image上的多选框-终---------//

    //============================================================================================================
    public void Awake()
    {
        // TotalData keeps every record received since the last RestData, across pages. AllData is
        // rebuilt from it in rows of up to four on each response.
        AllData = new SmallList<List<Community.Data>>();
        TotalData = new List<Community.YesHouseTypeData>();

        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        if (BackBtn != null)
        {
            BackBtn.onClick.AddListener(OnBackBtn);
        }

        HousewearBtn = transform.Find("Center/Information/HousewearBtn").GetComponent<Button>();
        if (HousewearBtn != null)
        {
            HousewearBtn.onClick.AddListener(OnHousewearBtn);
        }

        AreaBtn = transform.Find("Center/Information/AreaBtn").GetComponent<Button>();
        if (AreaBtn != null)
        {
            AreaBtn.onClick.AddListener(OnAreaBtn);
        }
       
        MapAdressBtn = transform.Find("Center/Information/MapAdressBtn").GetComponent<Button>();
        if (MapAdressBtn != null)
        {
            MapAdressBtn.onClick.AddListener(OnMapAdressBtn);
        }

        CreatHouseTypeBtn = transform.Find("Center/YesHouseImage/Bottom/CreatHouseTypeBtn").GetComponent<Button>();
        if (CreatHouseTypeBtn != null)
        {
            CreatHouseTypeBtn.onClick.AddListener(OnCreatHouseTypeBtn);
        }

        Title = transform.Find("Top/Title").GetComponent<Text>();
        CommunityAdress = transform.Find("Center/Information/Adress/CommunityAdress").GetComponent<Text>();
        Community4DNum = transform.Find("Center/Information/4DNum/Community4DNum").GetComponent<Text>();
        Housewear = transform.Find("Center/Information/HousewearBtn/Housewear").GetComponent<Text>();
        Area = transform.Find("Center/Information/AreaBtn/Area").GetComponent<Text>();

        //--------获取扣押在Image上的多选框-始-------------//

        HouseSelect = transform.Find("Center/YesHouseImage/HouseSelect").GetComponent<RectTransform>();
        AreaSelect = transform.Find("Center/YesHouseImage/AreaSelect").GetComponent<RectTransform>();

        // HouseSelect carries both the RectTransform that Init and OnPointerClick reposition and
        // the ToggleGroup for the room-count toggles. AreaSelect does the same for the area
        // toggles.
        HouseGroup = transform.Find("Center/YesHouseImage/HouseSelect").GetComponent<ToggleGroup>();

        HouseUnlimited = transform.Find("Center/YesHouseImage/HouseSelect/HouseUnlimited").GetComponent<Toggle>();
        if (HouseUnlimited != null)
        {
            // Every room-count toggle shares OnselectHouseBtn. The handler gets only the toggle's
            // new on/off state, not which toggle changed.
            HouseUnlimited.onValueChanged.AddListener(OnselectHouseBtn);
        }
        Oneresidence = transform.Find("Center/YesHouseImage/HouseSelect/Oneresidence").GetComponent<Toggle>();
        if (Oneresidence != null)
        {
            Oneresidence.onValueChanged.AddListener(OnselectHouseBtn);
        }
        Tworesidence = transform.Find("Center/YesHouseImage/HouseSelect/Tworesidence").GetComponent<Toggle>();
        if (Tworesidence != null)
        {
            Tworesidence.onValueChanged.AddListener(OnselectHouseBtn);
        }
        Threeresidence = transform.Find("Center/YesHouseImage/HouseSelect/Threeresidence").GetComponent<Toggle>();
        if (Threeresidence != null)
        {
            Threeresidence.onValueChanged.AddListener(OnselectHouseBtn);
        }
        Fourresidence = transform.Find("Center/YesHouseImage/HouseSelect/Fourresidence").GetComponent<Toggle>();
        if (Fourresidence != null)
        {
            Fourresidence.onValueChanged.AddListener(OnselectHouseBtn);
        }
        MorethanFiveresidence = transform.Find("Center/YesHouseImage/HouseSelect/MorethanFiveresidence").GetComponent<Toggle>();
        if (MorethanFiveresidence != null)
        {
            MorethanFiveresidence.onValueChanged.AddListener(OnselectHouseBtn);
        }


        AreaGroup = transform.Find("Center/YesHouseImage/AreaSelect").GetComponent<ToggleGroup>();

        AreaUnlimited = transform.Find("Center/YesHouseImage/AreaSelect/AreaUnlimited").GetComponent<Toggle>();
        if (AreaUnlimited != null)
        {
            // The area toggles likewise all share OnselectAreaBtn.
            AreaUnlimited.onValueChanged.AddListener(OnselectAreaBtn);
        }
        Area50below = transform.Find("Center/YesHouseImage/AreaSelect/Area50below").GetComponent<Toggle>();
        if (Area50below != null)
        {
            Area50below.onValueChanged.AddListener(OnselectAreaBtn);
        }
        Area50to70 = transform.Find("Center/YesHouseImage/AreaSelect/Area50to70").GetComponent<Toggle>();
        if (Area50to70 != null)
        {
            Area50to70.onValueChanged.AddListener(OnselectAreaBtn);
        }
        Area70to90 = transform.Find("Center/YesHouseImage/AreaSelect/Area70to90").GetComponent<Toggle>();
        if (Area70to90 != null)
        {
            Area70to90.onValueChanged.AddListener(OnselectAreaBtn);
        }
        Area90to110 = transform.Find("Center/YesHouseImage/AreaSelect/Area90to110").GetComponent<Toggle>();
        if (Area90to110 != null)
        {
            Area90to110.onValueChanged.AddListener(OnselectAreaBtn);
        }
        Area110to130 = transform.Find("Center/YesHouseImage/AreaSelect/Area110to130").GetComponent<Toggle>();
        if (Area110to130 != null)
        {
            Area110to130.onValueChanged.AddListener(OnselectAreaBtn);
        }
        Area130to150 = transform.Find("Center/YesHouseImage/AreaSelect/Area130to150").GetComponent<Toggle>();
        if (Area130to150 != null)
        {
            Area130to150.onValueChanged.AddListener(OnselectAreaBtn);
        }
        Area150to200 = transform.Find("Center/YesHouseImage/AreaSelect/Area150to200").GetComponent<Toggle>();
        if (Area150to200 != null)
        {
            Area150to200.onValueChanged.AddListener(OnselectAreaBtn);
        }
        Morethan200 = transform.Find("Center/YesHouseImage/AreaSelect/Morethan200").GetComponent<Toggle>();
        if (Morethan200 != null)
        {
            Morethan200.onValueChanged.AddListener(OnselectAreaBtn);
        }
        //--------获取扣押在Image上的多选框-终-------------//

        Scroller = transform.Find("Center/YesHouseImage/Content/QCList").GetComponent<EnhancedScroller>();

        // The prefabs are loaded once here and then handed to the scroller's GetCellView, which
        // recycles views created from them.
        OneCell = RALNOZA.Core.Manager.Resource.QCResourceManager.Load("Prefabs/CommunityYesHouseType/OneItem").GetComponent<EnhancedScrollerCellView>();
        TwoCell = RALNOZA.Core.Manager.Resource.QCResourceManager.Load("Prefabs/CommunityYesHouseType/TwoItem").GetComponent<EnhancedScrollerCellView>();
        ThreeCell = RALNOZA.Core.Manager.Resource.QCResourceManager.Load("Prefabs/CommunityYesHouseType/ThreeItem").GetComponent<EnhancedScrollerCellView>();
        FourCell = RALNOZA.Core.Manager.Resource.QCResourceManager.Load("Prefabs/CommunityYesHouseType/FourItem").GetComponent<EnhancedScrollerCellView>();

        // Filters start at 0, the same values ClearSort sets along with the default labels.
        AppProxy.instance.selectvo.roomnum = 0;
        AppProxy.instance.selectvo.area = 0;
    }
    private void Start()
    {
        // The delegate is set in Start, after Awake, so the count and cell callbacks find AllData
        // already created.
        Scroller.Delegate = this;        
    }

    /// <summary>
    /// 清空选择的筛选器
    /// </summary>
    public void ClearSort()
    {
        Housewear.text = "居室";
        Area.text = "面积";
        // Turning every toggle off sends value false, which the select handlers ignore, so the
        // filters are reset here and nothing is dispatched.
        HouseGroup.SetAllTogglesOff();
        AreaGroup.SetAllTogglesOff();
        AppProxy.instance.selectvo.roomnum = 0;
        AppProxy.instance.selectvo.area = 0;
    }

    /// <summary>
    /// 创建户型按钮
    /// </summary>
    private void OnCreatHouseTypeBtn()
    {
        QCMessageManager.instance.Dispatch("communityyeshousetype_creathousetype_click");
    }

    /// <summary>
    /// 查看地图地址按钮
    /// </summary>
    private void OnMapAdressBtn()
    {
        QCMessageManager.instance.Dispatch("communityyeshousetype_mapadress_click");
    }


    /// <summary>
    /// 筛选条件 区
    /// </summary>
    private void OnAreaBtn()
    {
        QCMessageManager.instance.Dispatch("communityyeshousetype_area_click");
    }

    /// <summary>
    /// 筛选条件 户型
    /// </summary>
    private void OnHousewearBtn()
    {
        QCMessageManager.instance.Dispatch("communityyeshousetype_housewear_click");
    }

    /// <summary>
    /// 返回上一层按钮
    /// </summary>
    void OnBackBtn()
    {
        QCMessageManager.instance.Dispatch("communityyeshousetype_back_click");
    }

    /// <summary>
    /// 选择户型型状按钮
    /// </summary>
    /// <param name="arg"></param>
    public void OnselectHouseBtn(bool arg) 
    {
        // Only a toggle turning on acts. The toggle switched off in the same group also fires,
        // with false, and is ignored, so one pick dispatches once.
        if (arg == true)
        {
            QCMessageManager.instance.Dispatch("communityyeshousetype_housetoggleselect_click");
            // Clearing after the dispatch means the next SetData response rebuilds from the first
            // row, with the scroll reset to the top because lastcount is 0.
            RestData();
        }
    }

    /// <summary>
    /// 选择房型面积状态按钮
    /// </summary>
    /// <param name="arg"></param>
    public void OnselectAreaBtn(bool arg)
    {
        if (arg==true)
        {
            // As with room count: dispatch once for the toggle that turned on, then clear for a
            // fresh list.
            QCMessageManager.instance.Dispatch("communityyeshousetype_areatoggleselect_click");
            RestData();
        }
    }

    /// <summary>
    /// 滑动列表下拉加载函数
    /// </summary>
    void ScrollerToDown()
    {
        // Called from GetCellView once per growth of the row count.
        QCMessageManager.instance.Dispatch("communityyeshousetype_updatepage");
    }

    /// <summary>
    /// 点击带户型弹出界面
    /// </summary>
    /// <param name="data">value数据类型</param>
    void Select_Click(Community.YesHouseTypeData data)
    {
        DebugConsole.Log("进入户型     " + data.houseId);
        // ReshListView passes this method as the click callback of every YesHouseTypeData, so the
        // houseId sent is the one of the clicked item.
        QCMessageManager.instance.Dispatch("communityyeshousetype_selecthouse",data.houseId);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Any click on the page that did not enter the object named HouseSelect sends that panel
        // back to the hidden spot used in Init. The area panel is checked separately, so a click
        // on one panel still hides the other.
        if (eventData.pointerEnter.name != "HouseSelect")
        {
            HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -500, 100);
        }
        if(eventData.pointerEnter.name != "AreaSelect")
        {
            AreaSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -500, 100);
        }
    }

    public override void Init()
    {
        // Both filter panels start hidden. The top edge is inset by -500, which places the
        // 100-high panel 500 units above its parent's top edge.
        HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -500, 100);
        AreaSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -500, 100);
        QCMessageManager.instance.Dispatch("communityyeshousetype_enable_init");
        SendCommunityYesHouseTypeVO sendCommunityYesHouseType = new SendCommunityYesHouseTypeVO();
        sendCommunityYesHouseType.id = communityListData.CommunityID;
        // The first page asks for 32 records, which ReshListView groups into 8 rows of 4.
        sendCommunityYesHouseType.pageNo = 1;
        sendCommunityYesHouseType.pageSize = 32;
        AppProxy.instance.Send_HouseSearch(sendCommunityYesHouseType);
    }
    public override void SetData(object data)
    {
        // The header is filled from communityListData on every call, so that field must be set
        // before SetData runs.
        Title.text = communityListData.CommunityName;
        CommunityAdress.text = communityListData.addrFullInfo;
        Community4DNum.text = communityListData.CommunityNum.ToString();
        // A null payload empties both lists and reloads an empty scroller.
        if (data == null)
        {
            RestData();
            Scroller.ReloadData();
        }
        else
        {
            // A non-null payload must be a BackCommunityYesHouseTypeVO. Its records are appended
            // to earlier pages, not swapped in for them.
            BackCommunityYesHouseTypeVO receiveData = data as BackCommunityYesHouseTypeVO;
            ReshListView(receiveData);
        }
    }

    public void RestData()
    {
        AllData.Clear();
        TotalData.Clear();
        // Zeroing Count lets the bottom-of-list check fire again. Zeroing lastcount makes the next
        // ReshListView reload at the top.
        lastcount = nowcount = Count = 0;
    }

    void ReshListView(BackCommunityYesHouseTypeVO datas)
    {
        List<Community.Data> dataList = null;
        for (int i = 0; i < datas.records.Count; i++)
        {
            // New records go to the end of TotalData, so pages stay in arrival order. Each one
            // wraps its raw record with Select_Click as its click callback.
            Community.YesHouseTypeData modelData = new Community.YesHouseTypeData(datas.records[i],Select_Click);
            TotalData.Add(modelData);
        }

        AllData.Clear();
        for (int i = 0; i < TotalData.Count; i++)
        {
            // Rows are rebuilt from all of TotalData, and every fourth record opens a new row. For
            // example, 10 records give rows of 4, 4 and 2. Only the last row can hold fewer than
            // four, and dataList is always created at index 0 before its first use.
            int groupIndex = i % 4;

            if (groupIndex == 0)
            {
                dataList = new List<Community.Data>();
                AllData.Add(dataList);
            }

            dataList.Add(TotalData[i]);
        }

        nowcount = AllData.Count;
        // The first page resets the scroll to the top. Later pages keep the position and reload,
        // also when the row count is unchanged, so items added to the last row show.
        if (lastcount == 0)
        {
            //滑动列表重新加载数据，回到起始位置
            Scroller.ReloadData();
        }
        else
        {
            //滑动列表重新加载数据，停在当前的位置
            Scroller.ReloadDataInPosition(Scroller.ScrollPosition);
        }
        // If the first response brings no records, no rows exist and lastcount stays 0, so the
        // next response still reloads at the top.
        lastcount = AllData.Count;
    }

    #region 滑动列表方法
    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        // The scroller counts rows, not records: 10 records report 3 cells.
        return AllData.Count;
    }
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        // Every row reports the same size, 193, whatever its item count.
        return 193;
    }
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        //------------滑动列表到底部判定接受更多数据 -开始--------------//      
        if (dataIndex == AllData.Count-1 &&  Count < AllData.Count)
        {          
                Count = AllData.Count;
                ScrollerToDown();                
        }
        //------------滑动列表到底部判定接受更多数据 -结束--------------//

        Community.Item cell =null;
        // ReshListView never makes an empty row, so each row holds 1 to 4 items and one of these
        // four branches always sets cell.
        if (AllData[dataIndex].Count == 1)
        {
            cell = scroller.GetCellView(OneCell) as Community.OneItem;
            cell.name = "OneItem";
        }

        if (AllData[dataIndex].Count == 2)
        {
            cell = scroller.GetCellView(TwoCell) as Community.TwoItem;
            cell.name = "TwoItem";
        }
        if (AllData[dataIndex].Count == 3)
        {
            cell = scroller.GetCellView(ThreeCell) as Community.ThreeItem;
            cell.name = "ThreeItem";
        }
        if (AllData[dataIndex].Count == 4)
        {
            cell = scroller.GetCellView(FourCell) as Community.FourItem;
            cell.name = "FourItem";
        }

        HorizontalLayoutGroup group = cell.GetComponent<HorizontalLayoutGroup>();
        // The spacing between items is the page width minus 680, split three ways. A 1080-wide
        // page gives (1080-680)/3 ≈ 133.3.
        group.spacing = (transform.GetComponent<RectTransform>().rect.size.x- 680) / 3;

        cell.SetData(AllData[dataIndex]);
        return cell;
    }
    #endregion
}
