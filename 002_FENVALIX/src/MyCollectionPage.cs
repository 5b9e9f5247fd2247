/*
 * A menu page with a back button and three collection buttons. Each click dispatches one fixed
 * message name through QCMessageManager. MyCollectionMediator listens for these names and
 * MyCollectionCommand decides what each one does. The page itself keeps no state.
 */
using UnityEngine;
using UnityEngine.UI;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;

public class MyCollectionPage : UIViewBase
{
    public const string NAME = "MyCollection";

    #region [UI]

    public Button BackBtn;

    public Button EvmeDor4DBtn;
    public Button HotelCollectionBtn;
    public Button HousingCollectionBtn;

    #endregion

    public MyCollectionPage(){}

    #region [Unity_Base]
    //由于UIManager的设计为隐藏关闭,因此Awake、Start亦只会执行一次
    
    
	public void Awake()
    {
        // Each path must exist under this page's transform, otherwise Awake fails on GetComponent.
        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        EvmeDor4DBtn = transform.Find("Center/EvmeDor4DBtn").GetComponent<Button>();
        HotelCollectionBtn = transform.Find("Center/HotelCollectionBtn").GetComponent<Button>();
        HousingCollectionBtn = transform.Find("Center/HousingCollectionBtn").GetComponent<Button>();
        
    }
	public void Start()
    {
        // Listeners are attached only for buttons that were found.
        if (BackBtn != null) BackBtn.onClick.AddListener(OnBackBtnClick);
        if (EvmeDor4DBtn != null) EvmeDor4DBtn.onClick.AddListener(OnEvmeDor4DBtnClick);
        if (HotelCollectionBtn != null) HotelCollectionBtn.onClick.AddListener(OnHotelCollectionBtnClick);
        if (HousingCollectionBtn != null) HousingCollectionBtn.onClick.AddListener(OnHousingCollectionBtnClick);
    }

    #endregion

    #region [回调]

    #region [Cilck]

    private void OnHousingCollectionBtnClick()
    {
        QCMessageManager.instance.Dispatch("mycollection_housingcollection_click");
    }

    private void OnHotelCollectionBtnClick()
    {
        QCMessageManager.instance.Dispatch("mycollection_hotelcollection_click");
    }

    private void OnEvmeDor4DBtnClick()
    {
        QCMessageManager.instance.Dispatch("mycollection_evmedor4d_click");
    }

    private void OnBackBtnClick()
    {
        // Spelled to match MyCollectionMediator's back constant.
        QCMessageManager.instance.Dispatch("mycolleciton_backbtn_click");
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
