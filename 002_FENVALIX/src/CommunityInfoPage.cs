/*
 * Binds the detail page's controls by child path in Awake, and turns each button click into a
 * named message with no body through QCMessageManager. SetData fills the text fields from the
 * received info object and copies its coordinates into AppProxy. Init must come after SetData,
 * because it reads that same object to set the collection toggle and load the house picture. The
 * command keeps the current house id in id.
 */
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using UnityEngine;
using UnityEngine.UI;

public class CommunityInfoPage : UIViewBase
{
    public new const string NAME = "CommunityInfo";

    public Button BackBtn;
    public Button MapAdressBtn;
    public Button FourDBtn;
    public Toggle CB;
    public Button DownLoadBtn;
    public Button CollectionBtn;



    public Text Title;
    public Text CommunityName;
    public Text CommunityAdress;
    public Text HouseWear;
    public Text Area;
    public Image houseImage;

    public string id;
    public BackCommunityInfoVO infoVO;

    /// <summary>
    /// Each path must exist under this object, since Find is chained straight into GetComponent;
    /// the null tests only cover a missing component.
    /// </summary>
    public void Awake()
    {


        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        if (BackBtn != null)
        {
            BackBtn.onClick.AddListener(OnBackBtn);
        }


        MapAdressBtn = transform.Find("Center/Information/MapAdressBtn").GetComponent<Button>();
        if (MapAdressBtn != null)
        {
            MapAdressBtn.onClick.AddListener(OnMapAdressBtn);
        }



        FourDBtn = transform.Find("Center/CommunityInfo/HouseImage/FourDBtn").GetComponent<Button>();
        if (FourDBtn != null)
        {
            FourDBtn.onClick.AddListener(OnFourDBtn);
        }

        // The toggle gets no listener of its own; clicks go to CollectionBtn, and the command
        // flips the toggle.
        CB = transform.Find("Center/CommunityInfo/HouseImage/CB").GetComponent<Toggle>();
        CollectionBtn = transform.Find("Center/CommunityInfo/HouseImage/Button").GetComponent<Button>();
        if (CollectionBtn != null)
        {
            CollectionBtn.onClick.AddListener(OnCollectionBtn);
        }


        DownLoadBtn = transform.Find("Center/CommunityInfo/DownLoadBtn").GetComponent<Button>();
        if (DownLoadBtn != null)
        {
            DownLoadBtn.onClick.AddListener(OnDownLoadBtn);
        }


        Title = transform.Find("Top/Title").GetComponent<Text>();
        CommunityName = transform.Find("Center/Information/Name/CommunityName").GetComponent<Text>();
        CommunityAdress = transform.Find("Center/Information/Adress/CommunityAdress").GetComponent<Text>();
        HouseWear = transform.Find("Center/CommunityInfo/HouseImage/HouseWear").GetComponent<Text>();
        Area = transform.Find("Center/CommunityInfo/HouseImage/Area").GetComponent<Text>();
        // houseImage is the Image on the HouseImage node itself, the parent of the toggle, the
        // FourD button and the two labels above.
        houseImage = transform.Find("Center/CommunityInfo/HouseImage").GetComponent<Image>();
    }

    void OnDownLoadBtn()
    {
        QCMessageManager.instance.Dispatch(CommunityInfoMediator.COMMUNITYINFO_DOWNLOAD_CLICK, null, string.Empty);
    }

    void OnCollectionBtn()
    {
        DebugConsole.Log("派发出去了");
        QCMessageManager.instance.Dispatch(CommunityInfoMediator.COMMUNITYINFO_COLLECTION_CLICK, null, string.Empty);
    }

    void OnFourDBtn()
    {
        QCMessageManager.instance.Dispatch(CommunityInfoMediator.COMMUNITYINFO_FOURD_CLICK, null, string.Empty);
    }

    void OnMapAdressBtn()
    {
        QCMessageManager.instance.Dispatch(CommunityInfoMediator.COMMUNITYINFO_MAPADRESS_CLICK, null, string.Empty);
    }


    void OnBackBtn()
    {
        QCMessageManager.instance.Dispatch(CommunityInfoMediator.COMMUNITYINFO_BACK_CLICK, null, string.Empty);
    }

    public void Start()
    {

    }

    public override void Init()
    {
        // isStore of 0 shows the house as not collected; any other value shows it as collected.
        if (infoVO.isStore == 0)
        {
            CB.isOn = false;
        }
        else
        {
            CB.isOn = true;
        }
        QCResourceManager.Instance.SetSprite(infoVO.housePicUrl, houseImage, true);
    }

    public override void SetData(object data)
    {
        // Any other data type leaves infoVO null, and the next line then throws.
        infoVO = data as BackCommunityInfoVO;
        Title.text = infoVO.name;
        CommunityName.text = infoVO.name;
        CommunityAdress.text = infoVO.addrFullInfo;
        // Room count and area get fixed suffixes, so roomNum 3 and area 89 show as "3居室" and
        // "89平米".
        HouseWear.text = infoVO.roomNum + "居室";
        Area.text = infoVO.area + "平米";
        // Stored for the command's map-address case, which sends these as "longitude,latitude".
        AppProxy.instance.savecommunityloglatvo.longitude = infoVO.longitude;
        AppProxy.instance.savecommunityloglatvo.latitude = infoVO.latitude;
    }
}
