/*
 * View for a community that has no house-type data. Awake finds the buttons and text labels by
 * child path and wires each button to a handler that dispatches one message name through
 * QCMessageManager. Those names equal the CommunityNoHouseTypeMediator constants. Init and SetData
 * do nothing, so this class never fills the address, 4D count, house-type or area texts.
 */
using RALNOZA.Core.Manager;
using UnityEngine;
using UnityEngine.UI;

public class CommunityNoHouseTypePage : UIViewBase
{
    public const string NAME = "CommunityNoHouseType";
    public Button BackBtn; //返回
    public Button HousewearBtn;
    public Button AreaBtn;
    public Button MapAdressBtn;
    public Button UploadPlaneMapBtn;
    public Text Title;
    public Text CommunityAdress;
    public Text Community4DNum;
    public Text Housewear;
    public Text Area;
    public CommunityNoHouseTypePage()
    {
    }

    /// <summary>
    /// Paths are relative to this page, so a moved or renamed child in the prefab breaks its
    /// lookup. Most buttons sit under Top or Center/Information, but UploadPlaneMapBtn sits under
    /// Center/NoHouseType.
    /// </summary>
    public void Awake()
    {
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
        UploadPlaneMapBtn = transform.Find("Center/NoHouseType/UploadPlaneMapBtn").GetComponent<Button>();
        if (UploadPlaneMapBtn != null)
        {
            UploadPlaneMapBtn.onClick.AddListener(OnUploadPlaneMapBtn);
        }

        Title = transform.Find("Top/Title").GetComponent<Text>();
        CommunityAdress = transform.Find("Center/Information/Adress/CommunityAdress").GetComponent<Text>();
        Community4DNum = transform.Find("Center/Information/4DNum/Community4DNum").GetComponent<Text>();
        Housewear = transform.Find("Center/Information/HousewearBtn/Housewear").GetComponent<Text>();
        Area = transform.Find("Center/Information/AreaBtn/Area").GetComponent<Text>();
    }

    private void OnUploadPlaneMapBtn()
    {
        // This literal equals COMMUNITYNOHOUSETYPE_UPLOADPLANEMAP_CLICK in the mediator. Each
        // handler below pairs with its constant the same way, so a rename must be made on both
        // sides.
        QCMessageManager.instance.Dispatch("communitynohousetype_uploadplanemap_click");
    }

    private void OnMapAdressBtn()
    {
        QCMessageManager.instance.Dispatch("communitynohousetype_mapadress_click");
    }

    private void OnAreaBtn()
    {
        QCMessageManager.instance.Dispatch("communitynohousetype_area_click");
    }

    private void OnHousewearBtn()
    {
        QCMessageManager.instance.Dispatch("communitynohousetype_housewear_click");
    }

    private void OnBackBtn()
    {
        QCMessageManager.instance.Dispatch("communitynohousetype_back_click");
    }


    // Use this for initialization
    public void Start()
    {
    }

    public override void Init()
    {
    }

    public override void SetData(object data)
    {

    }
}
