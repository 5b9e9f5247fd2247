/*
 * Shows places near a coordinate pair alongside a map that the SDK manager displays between the
 * top and bottom bars. A coordinate string starts a web query, and its JSON reply becomes a list
 * of address rows in the scroller. While the page is enabled it listens for location reports from
 * the SDK, and each report restarts the query at the new point. Tapping a row sends its address
 * data out as GDLOCATION_RECEIVEDATA.
 */
using UnityEngine;
using System.Collections;
using RALNOZA.Core.Manager;
using EnhancedUI.EnhancedScroller;
using System.Collections.Generic;
using RALNOZA.Core.Manager.Resource;
using UnityEngine.UI;
using System;
using RALNOZA.Core;

/// <summary>
/// 类名：GdLocationPage.cs
/// 描述：高德地图可视化界面
/// </summary>
public class GdLocationPage : UIViewBase, IEnhancedScrollerDelegate
{

    public new const string NAME = "GdLocation";

    /// <summary>
    /// Address rows currently listed; SetData clears and refills them.
    /// </summary>
    private SmallList<villageData> _data;  //ED模型层提供的数据容器
    private EnhancedScroller ScrollRect; // ED模型层视图控制器
    private EnhancedScrollerCellView AdressCell; // 滚动条子项1类

    private Button BackBtn;

    //The data format of the input value should be longitude and latitude：lng,lat，the precision is 6 decimal digits．「116.481488,39.990464」is recommended

    string[] vs;
    public RectTransform TopHeight;
    public RectTransform BottomHeight;
    /// <summary>
    /// Last coordinate string used, in longitude,latitude order.
    /// </summary>
    public string _logAndlat;
    public void Awake()
    {

        useHistory = false;
        _data = new SmallList<villageData>();
        ScrollRect = transform.Find("Bottom/QCList").GetComponent<EnhancedScroller>();
        AdressCell = QCResourceManager.Load("Prefabs/GdLocation/AdressItem").GetComponent<EnhancedScrollerCellView>();

        BackBtn= transform.Find("Top/Back").GetComponent<Button>();
        TopHeight = transform.Find("Top").GetComponent<RectTransform>();
        BottomHeight = transform.Find("Bottom").GetComponent<RectTransform>();
    }

    private void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable keeps location reports from reaching a
        // hidden page.
        TMonoSingleton<SDKManager>.Instance.backDragLocationInfo += Receive;
    }

    private void OnDisable()
    {
        TMonoSingleton<SDKManager>.Instance.backDragLocationInfo -= Receive;
    }

    public void Start()
    {
        ScrollRect.Delegate = this;
        if (BackBtn != null)
        {
            BackBtn.onClick.AddListener(OnBackBtn);
        }
    }

    public void GetGdData(string logAndlat)
    {
        _logAndlat = logAndlat;
        StartCoroutine(Show(logAndlat));
    }

    IEnumerator Show(string logAndlat)
    {

        // Searches within a radius of 10000 around the given point for a fixed list of place types
        // and asks for full details.
        WWW www = new WWW(string.Format("https://restapi.amap.com/v3/place/around?key=YOUR_AMAP_KEY&location={0}&radius=10000&types=120000|120100|120200|120201|120202|120203|120300|120301|120302|120303|120304&extensions=all", logAndlat));

        yield return www;


        // Errors are only logged, and the reply text is still parsed below.
        if (www.error != null)
            DebugConsole.LogError(www.error);
        
        if (www.text != null)
        {
            BackGDVo _BackGDVo = JsonHelper.DeSerialize<BackGDVo>(www.text);
            SetData(_BackGDVo);
        }
    }

    /// <summary>
    /// Demo 用于展示地图
    /// </summary>
    public void ShowMap(string logAndlat)
    {
        // Expects "lng,lat"; a string without a comma leaves one part, and vs[1] then throws.
        vs = logAndlat.Split(new char[] { ',' });
        Hashtable ht = new Hashtable();

        ht.Add("lat", vs[1]);
        ht.Add("lon", vs[0]);
        ht.Add("msg", "当前位置");
        ht.Add("allcount", "100");
        ht.Add("id", "99999");
        ht.Add("remaincount", "99");
        string hashtablelistString = MiniJSON.jsonEncode(new ArrayList {
            ht
        });
        // The map height is the screen height minus both bars scaled by 1.44, so a 2000 screen
        // with bars of 100 and 400 gives 2000 - 144 - 576 = 1280. The top offset truncates the bar
        // height before scaling, so it can carry decimals: 101 gives 145.44.
        TMonoSingleton<SDKManager>.Instance.IsShowGaoDeMap(true, ((int)(Screen.height - TopHeight.rect.height * 1.44 - BottomHeight.rect.height * 1.44)).ToString(), ((int)(TopHeight.rect.height) * 1.44).ToString(), hashtablelistString);
    }

    public override void Init()
    {
        //界面的初始化
    }

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return _data.Count;
    }
    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {

        return 100;
    }
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        
        village.villageItem newsItem = null;
        // Only villageListData rows get a cell, and every row this page adds is one.
        if (_data[dataIndex] is villageListData)
        {
            newsItem = scroller.GetCellView(AdressCell) as village.SelectTempleItem;
            newsItem.name = "AdressTemplate";
        }
        newsItem.SetData(_data[dataIndex]);
        return newsItem;
    }

    public override void SetData(object data)
    {
        if (_data == null)
        {
            _data = new SmallList<villageData>();
        }
        // Clears the old rows first so a new reply replaces the list instead of extending it.
        if (_data.Count > 0)
        {
            _data.Clear();
        }
        if (data != null)
        {
            ReshListContect(data as BackGDVo);
            DebugConsole.Log("界面数据初始化");
        }
    }
    private void ReshListContect(BackGDVo adresslist)
    {
        for (int i = 0; i < adresslist.pois.Count; i++)
        {
            // Each row carries the test callback, which the cell calls on tap.
            _data.Add(new villageListData(adresslist.pois[i].name, adresslist.pois[i].address,
                adresslist.pois[i].location, adresslist.pois[i].adcode, test));
        }
        ScrollRect.ReloadData();
    }

    private void test(villageListData villageListDatas)
    {
        QCMessageManager.instance.Dispatch(GdLocationMediator.GDLOCATION_RECEIVEDATA, villageListDatas);
    }

    private void OnBackBtn()
    {
        QCMessageManager.instance.Dispatch(GdLocationMediator.GDLOCATION_BACK);
    }

    private void Receive(Location location)
    {
        _logAndlat = location.longitude + "," + location.latitude;
        GetGdData(_logAndlat);
        // The rows are cleared at once, and the reply to the new query refills them through
        // SetData.
        _data.Clear();
    }
}
