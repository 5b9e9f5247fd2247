/*
 * City picker page. It shows a scrolled list of every city, or of search matches, and builds a
 * right-hand letter bar for jumping to a letter's group. DataList is the list on display and
 * DataDict groups cities by letter; both come from CityListDataManager. Choosing a city stores its
 * district code in AppProxy's overall data and dispatches the selection for the mediator to
 * forward.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using RALNOZA.Core.Manager;
using System.Linq;

/// <summary>
/// 切换城市  UI页面
/// </summary>
public class SelectCityPage : UIViewBase,IEnhancedScrollerDelegate
{
    public new const string NAME= "SelectCity";
    public Text NowCity;                           // 当前城市 Text  
    public InputField BtnInput;                                                               //  搜索框 InputField
    public EnhancedScroller ScrollRect;                                                     //  EnhancedScrollerScrollRect 
    public RectTransform LetterRoot;                                                        //  右边首字母导航条 Panel
    public EnhancedScrollerCellView CityItemTemplate;                                                      // 具体City模板
    public GameObject LetterItemTemplate;                                                   //  右边首字母导航条Item模板
    /// <summary>
    /// The scroller reads only this list, so changing it must be followed by ReloadData.
    /// </summary>
    List<City> DataList = new List<City>();                                      //  列表中的数据
    Dictionary<string, List<City>> DataDict = new Dictionary<string, List<City>>();        // 首字母分拣字典
    /// <summary>
    /// Every row uses this height.
    /// </summary>
    private float ItemSize = 80f;
    
    #region life
    private void Awake()
    {
        // Overrides any inspector value with the label found at this path.
        NowCity = transform.Find("Top/GameObject/NowCity").GetComponent<Text>();
    }

    public void Start()
    {
        DataList = CityListDataManager.Instance.GetAll().Values.ToList();
        DataDict = CityListDataManager.Instance.GetCityGroupOrderByLetterDict();
        if (ScrollRect != null)
        {
            ScrollRect.Delegate = this;
            ScrollRect.enabled = true;
            ScrollRect.ReloadData();
        }

        // Makes one letter button per dictionary key, in the dictionary's enumeration order.
        foreach (KeyValuePair<string,List<City>> rKeyPairValue in DataDict)
        {
            GameObject ButtonObject = UITools.AddChild(LetterRoot, Instantiate(LetterItemTemplate), ELayer.UI);
            ButtonObject.GetComponent<SelectCityLetterItem>().Init(rKeyPairValue.Key, BtnLetterItemCallBack);
        }
    }
    #endregion
    #region 通过方法
    public override void Init()
    {
      
    }
    #endregion
    #region btncallback
    public void OnBackClick()
    {
        QCMessageManager.instance.Dispatch(SelectCityMediator.SELECTCITY_CLICK_BACKBTN);
    }

    /// <summary>
    /// 搜索框搜素
    /// </summary>
    /// <param name="content"></param>
    private void RefreshSearch(string content)
    {
        // An empty query brings back the full list; otherwise only cities whose names contain the
        // text are shown.
        if (string.IsNullOrEmpty(content))
        {
            DataList = CityListDataManager.Instance.GetAll().Values.ToList();
            ScrollRect.ReloadData();
        }
        else
        {
            DataList = CityListDataManager.Instance.GetContainsCityName(content);
            ScrollRect.ReloadData();
        }
    }

    /// <summary>
    /// A letter with no group gives an empty list, so jumping to it does nothing.
    /// </summary>
    private List<City> GetDataByLetter(string letter)
    {
        List<City> list;
        if (DataDict.TryGetValue(letter, out list))
        {
            return list;
        }
        return new List<City>();
    }

    /// <summary>
    /// 页面载入
    /// </summary>
    public override void SetData(object data)
    {
    }

    /// <summary>
    /// True when this city's id equals the id of the first city in its letter group. For example,
    /// with group "B" holding ids 12 and 15, only id 12 shows the header.
    /// </summary>
    private bool IsFirst(string letterKey, int id)
    {
        List<City> list;
        if (DataDict.TryGetValue(letterKey, out list))
        {
            return list.Count > 0 && list[0].id == id;
        }
        return false;
    }

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return DataList.Count;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        return ItemSize;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        // Guards against indexes outside the current list.
        if (dataIndex < 0 || dataIndex >= DataList.Count)
        {
            return null;
        }

        City cellData = DataList[dataIndex];
        var cellView = ScrollRect.GetCellView(CityItemTemplate);
        // Pads single digits, so index 7 is named "07" and index 10 is named "10".
        cellView.name = ((dataIndex < 10) ? ("0"+dataIndex) : dataIndex.ToString());
        cellView.GetComponent<SelectCityItem>().Init(cellData, IsFirst(cellData.sort, cellData.id), BtnCityItemCallBack);

        return cellView;
    }

    #endregion
    #region button_callback
    private void BtnCityItemCallBack(City rData)
    {
        DebugConsole.Log(rData.sort + "  " + rData.id + "  " + rData.districtCode);
        // The district code, not the city code, is what gets stored as the selected code, and
        // citycodeSet marks that a choice was made.
        AppProxy.instance.overallvo.citycode = rData.districtCode.ToString();
        AppProxy.instance.overallvo.citycodeSet = true;
        DebugConsole.Log(rData.sort + "  " + rData.id);
        DebugConsole.Log(rData.sort + "  " + rData.id + string.Empty + rData.cityCode);
        QCMessageManager.instance.Dispatch(SelectCityMediator.SELECTCITY_CLICK_SELECTED, rData);
    }

    private void BtnLetterItemCallBack(string rLetter)
    {
        DebugConsole.Log(rLetter);
        // If a search has narrowed the list, the full list is restored first, because the jump
        // below counts positions in the full list.
        if(DataList.Count != CityListDataManager.Instance.GetAll().Count)
        {
            DataList = CityListDataManager.Instance.GetAll().Values.ToList();
            ScrollRect.ReloadData();
        }
        MoveToDesigPos(rLetter);
    }

    private void MoveToDesigPos(string letter)
    {
        List<City> list = GetDataByLetter(letter);
        if(list.Count <= 0)
        {
            return;
        }

        int firstCityId = list[0].id;
        // Treats a city id as its 1-based position in the full list. For example, the first city
        // with id 12 gives data index 11.
        ScrollRect.JumpToDataIndex(firstCityId-1, 0, 0, true);
    }
    #endregion
    #region method

    public void SetCurrentCityName(string name)
    {
        // Falls back to the "location failed" text when no name is given.
        if (string.IsNullOrEmpty(name))
        {
            NowCity.text = "当前定位失败";
        }
        else
        {
            NowCity.text = "当前城市: " + name;
        }
    }

    public void SetSelectCity(string cityCode)
    {
        if (string.IsNullOrEmpty(cityCode))
        {
            return;
        }

        // Looks up the city by code and shows its name.
        NowCity.text = CityListDataManager.Instance.GetDataByCityCode(cityCode).GetName();
    }


    #endregion
}
