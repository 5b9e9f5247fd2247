/*
 * Page shown when no community matched. Awake finds its buttons, texts, two dropdown panels and
 * their toggles by child path, then wires each one to a handler. Each handler only dispatches a
 * fixed message name through QCMessageManager. All toggles in a group share one handler, so the
 * message says that the selection changed but not which toggle changed it. A click on the page
 * moves both dropdown panels up out of their parent unless it landed on that panel itself. SetData
 * puts a string into the title.
 */
using Mono.Data.Sqlite;
using RALNOZA;
using RALNOZA.Core.Manager;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// IPointerClickHandler lets clicks on this page close the dropdown panels; see OnPointerClick.
/// </summary>
public class CommunityNoCommunityPage : UIViewBase, IPointerClickHandler
{
    public const string NAME = "CommunityNoCommunity";
    public Button BackBtn; //返回
    public Button HousewearBtn;
    public Button AreaBtn;
    public Button CreatCommunityBtn;

    public Text Title;
    public Text Housewear;
    public Text Area;


    public RectTransform HouseSelect;
    public RectTransform AreaSelect;

    public ToggleGroup HouseGroup;
    public Toggle HouseUnlimited;
    public Toggle Oneresidence;
    public Toggle Tworesidence;
    public Toggle Threeresidence;
    public Toggle Fourresidence;
    public Toggle MorethanFiveresidence;

    public ToggleGroup AreaGroup;
    public Toggle AreaUnlimited;
    public Toggle Area50below;
    public Toggle Area50to80;
    public Toggle Area80to100;
    public Toggle Area110to140;
    public Toggle Morethan140;

    /// <summary>
    /// Every lookup uses a path relative to this page's transform, so renaming or moving a child in
    /// the prefab breaks the matching line. OnPointerClick and SetData depend on HouseSelect,
    /// AreaSelect and Title, which are filled here.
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
        CreatCommunityBtn = transform.Find("Center/NoCommunity/CreatCommunityBtn").GetComponent<Button>();
        if (CreatCommunityBtn != null)
        {
            CreatCommunityBtn.onClick.AddListener(OnCreatCommunityBtn);
        }


        Title = transform.Find("Top/Title").GetComponent<Text>();
        Housewear = transform.Find("Center/Information/HousewearBtn/Housewear").GetComponent<Text>();
        Area = transform.Find("Center/Information/AreaBtn/Area").GetComponent<Text>();

        HouseSelect = transform.Find("Center/NoCommunity/HouseSelect").GetComponent<RectTransform>();
        AreaSelect = transform.Find("Center/NoCommunity/AreaSelect").GetComponent<RectTransform>();



        // The ToggleGroup is found on the same object as the HouseSelect panel, so the panel and
        // the group are one object.
        HouseGroup = transform.Find("Center/NoCommunity/HouseSelect").GetComponent<ToggleGroup>();

        // Inside a ToggleGroup, moving from one toggle to another raises onValueChanged twice:
        // once with false for the old toggle and once with true for the new one. So the house
        // message is dispatched twice for each change.
        HouseUnlimited = transform.Find("Center/NoCommunity/HouseSelect/HouseUnlimited").GetComponent<Toggle>();
        if (HouseUnlimited != null)
        {
            HouseUnlimited.onValueChanged.AddListener(OnselectHouseBtn);
        }

        Oneresidence = transform.Find("Center/NoCommunity/HouseSelect/Oneresidence").GetComponent<Toggle>();
        if (Oneresidence != null)
        {
            Oneresidence.onValueChanged.AddListener(OnselectHouseBtn);
        }

        Tworesidence = transform.Find("Center/NoCommunity/HouseSelect/Tworesidence").GetComponent<Toggle>();
        if (Tworesidence != null)
        {
            Tworesidence.onValueChanged.AddListener(OnselectHouseBtn);
        }

        Threeresidence = transform.Find("Center/NoCommunity/HouseSelect/Threeresidence").GetComponent<Toggle>();
        if (Threeresidence != null)
        {
            Threeresidence.onValueChanged.AddListener(OnselectHouseBtn);
        }

        Fourresidence = transform.Find("Center/NoCommunity/HouseSelect/Fourresidence").GetComponent<Toggle>();
        if (Fourresidence != null)
        {
            Fourresidence.onValueChanged.AddListener(OnselectHouseBtn);
        }

        MorethanFiveresidence = transform.Find("Center/NoCommunity/HouseSelect/MorethanFiveresidence").GetComponent<Toggle>();
        if (MorethanFiveresidence != null)
        {
            MorethanFiveresidence.onValueChanged.AddListener(OnselectHouseBtn);
        }


        // As with the house panel, AreaSelect also carries the area ToggleGroup.
        AreaGroup = transform.Find("Center/NoCommunity/AreaSelect").GetComponent<ToggleGroup>();

        AreaUnlimited = transform.Find("Center/NoCommunity/AreaSelect/AreaUnlimited").GetComponent<Toggle>();
        if (AreaUnlimited != null)
        {
            AreaUnlimited.onValueChanged.AddListener(OnselectAreaBtn);
        }

        Area50below = transform.Find("Center/NoCommunity/AreaSelect/Area50below").GetComponent<Toggle>();
        if (Area50below != null)
        {
            Area50below.onValueChanged.AddListener(OnselectAreaBtn);
        }

        Area50to80 = transform.Find("Center/NoCommunity/AreaSelect/Area50to80").GetComponent<Toggle>();
        if (Area50to80 != null)
        {
            Area50to80.onValueChanged.AddListener(OnselectAreaBtn);
        }

        Area80to100 = transform.Find("Center/NoCommunity/AreaSelect/Area80to100").GetComponent<Toggle>();
        if (Area80to100 != null)
        {
            Area80to100.onValueChanged.AddListener(OnselectAreaBtn);
        }

        Area110to140 = transform.Find("Center/NoCommunity/AreaSelect/Area110to140").GetComponent<Toggle>();
        if (Area110to140 != null)
        {
            Area110to140.onValueChanged.AddListener(OnselectAreaBtn);
        }

        Morethan140 = transform.Find("Center/NoCommunity/AreaSelect/Morethan140").GetComponent<Toggle>();
        if (Morethan140 != null)
        {
            Morethan140.onValueChanged.AddListener(OnselectAreaBtn);
        }

    }

    private void OnCreatCommunityBtn()
    {
        
        // Each button handler only dispatches a fixed name. What happens next depends on whatever
        // listens for that name on QCMessageManager.
        QCMessageManager.instance.Dispatch("communitynocommunity_creatcommunity_click");
    }
    private void OnAreaBtn()
    {
        
        QCMessageManager.instance.Dispatch("communitynocommunity_area_click");
    }
    private void OnHousewearBtn()
    {
        QCMessageManager.instance.Dispatch("communitynocommunity_housewear_click");
    }


    public void OnBackBtn()
    {
        
        QCMessageManager.instance.Dispatch("communitynocommunity_back_click");
    }


    /// <summary>
    /// arg is ignored, so a toggle turning off dispatches the same message as one turning on.
    /// </summary>
    public void OnselectHouseBtn(bool arg)
    {
        QCMessageManager.instance.Dispatch("communitynocommunity_housetoggleselect_click");
    }
    public void OnselectAreaBtn(bool arg)
    {
        QCMessageManager.instance.Dispatch("communitynocommunity_areatoggleselect_click");
    }

    /// <summary>
    /// Only the name of the object under the pointer is compared, not the names of its parents, so
    /// a click on a child of a panel counts as outside that panel. With inset -100 and size 100,
    /// the panel's top edge sits 100 units above the parent's top edge and its bottom sits exactly
    /// on it, so the panel lies just outside the parent's top.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.pointerEnter.name != "HouseSelect")
        {
            HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -100f, 100f);
        }
        if (eventData.pointerEnter.name != "AreaSelect")
        {
            AreaSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, -100f, 100f);
        }
    }

    // Use this for initialization
    public void Start()
    {

    }

    public override void Init()
    {}

    /// <summary>
    /// The as cast turns any non-string data into null, so only a string body gives a real title.
    /// </summary>
    public override void SetData(object data)
    {
        string name = data as string;
        Title.text = name;
    }

}
