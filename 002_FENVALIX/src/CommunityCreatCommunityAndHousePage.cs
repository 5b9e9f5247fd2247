/*
 * Unity view showing a community's name, address and house number, with back, housewear, area,
 * select-other and map-address buttons. Awake finds its controls by child path and wires each
 * button to a handler that dispatches a fixed event string through QCMessageManager; the mediator
 * listens for those names. Init, called by the command on the view-enter event, copies name,
 * address and house number from AppProxy.instance.uploadhousepicvo into the texts, so that record
 * must be filled first. SetData is empty, so data passed to this view is ignored.
 */
using RALNOZA.Core.Manager;
using UnityEngine;
using UnityEngine.UI;

public class CommunityCreatCommunityAndHousePage : UIViewBase
{
    public const string NAME = "CommunityCreatCommunityAndHouse";
    public UnityEngine.UI.Button BackBtn;
    public UnityEngine.UI.Button HousewearBtn;
    public UnityEngine.UI.Button AreaBtn;
    public UnityEngine.UI.Button SelectOtherBtn;
    public UnityEngine.UI.Button MapAdressBtn;
    public Text CommunityAdress;
    public Text Community4DNum;
    public Text Title;
    public Text Housewear;
    public Text Area;


    public CommunityCreatCommunityAndHousePage()
    {
    }

    public void Awake()
    {
        // Each control is found by its path under this object, so these strings must match the
        // prefab hierarchy.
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
        SelectOtherBtn = transform.Find("Center/CommunityCreatCommunityAndHouse/SelectOtherBtn").GetComponent<Button>();
        if (SelectOtherBtn != null)
        {
            SelectOtherBtn.onClick.AddListener(OnSelectOtherBtn);
        }
        // The map address button sits under Top, beside the title, not under Center.
        MapAdressBtn = transform.Find("Top/MapAdressBtn").GetComponent<Button>();
        if (MapAdressBtn != null)
        {
            MapAdressBtn.onClick.AddListener(OnMapAdressBtn);
        }
        CommunityAdress = transform.Find("Center/Information/Adress/CommunityAdress").GetComponent<Text>();
        Community4DNum = transform.Find("Center/Information/FourDNum/Community4DNum").GetComponent<Text>();
        Title = transform.Find("Top/Title").GetComponent<Text>();
        // The Housewear and Area labels are children of their buttons.
        Housewear = transform.Find("Center/Information/HousewearBtn/Housewear").GetComponent<Text>();
        Area = transform.Find("Center/Information/AreaBtn/Area").GetComponent<Text>();
    }

    void OnMapAdressBtn()
    {
        // Each handler only dispatches an event name; the command decides what happens after the
        // mediator relays it.
        QCMessageManager.instance.Dispatch("communitycreatcommunityandhouse_mapadress_click");
    }

    private void OnSelectOtherBtn()
    {
        QCMessageManager.instance.Dispatch("communitycreatcommunityandhouse_selectother_click");
    }

    private void OnAreaBtn()
    {
        QCMessageManager.instance.Dispatch("communitycreatcommunityandhouse_area_click");
    }

    private void OnHousewearBtn()
    {
        QCMessageManager.instance.Dispatch("communitycreatcommunityandhouse_housewear_click");
    }

    private void OnBackBtn()
    {
        QCMessageManager.instance.Dispatch("communitycreatcommunityandhouse_back_click");
    }

    public void Start()
    {
    }

    public override void Init()
    {
        Title.text = AppProxy.instance.uploadhousepicvo.name;
        CommunityAdress.text = AppProxy.instance.uploadhousepicvo.adress;
        // HouseNum is an int, so a record whose number was never set shows 0.
        Community4DNum.text = AppProxy.instance.uploadhousepicvo.HouseNum.ToString();
    }

    public override void SetData(object data)
    {
    }
}
