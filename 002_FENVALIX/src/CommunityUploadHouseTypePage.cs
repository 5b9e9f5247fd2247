/*
 * Drives the page where the user adds details to a freshly taken house-type photo: the photo
 * itself, a room-count picker panel, an area input and a title. Awake looks up every widget by its
 * path under this object and hooks buttons and toggles to handlers that only dispatch string
 * messages through QCMessageManager, leaving the work to whoever listens. Init builds the photo
 * from the image bytes on AppProxy's upload record and resets the inputs. SetData and First choose
 * the title, and a click outside the picker slides the picker out of view.
 */
using DG.Tweening;
using EnhancedUI.EnhancedScroller;
using RALNOZA;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CommunityUploadHouseTypePage : UIViewBase, UnityEngine.EventSystems.IPointerClickHandler
{
    public const string NAME = "CommunityUploadHouseType";
    //上传图片,选择居室
    public Button BackBtn, MapAdressBtn, HousewearBtn, FreeUploadBtn;
    public RawImage HouseImage;
    public Text Housewear;
    public RectTransform HouseSelect;
    public ToggleGroup HouseGroup;
    public Toggle Oneresidence, Tworesidence, Threeresidence, Fourresidence, Fiveresidence;
    public InputField Area;
    public Text IsFreeUpload;
    public Text title;
    public int roomNum;
    public BackReUploadVO vo;
    public bool flag = true;
    public void Awake()
    {
        // Every path must exist under this object, since GetComponent is called straight on the
        // result of Find; the null checks only guard against a found child that lacks the
        // component.
        BackBtn = this.transform.Find("Top/BackBtn").GetComponent<Button>();
        if (BackBtn != null)
        {
            BackBtn.onClick.AddListener(OnBackBtn);
        }
        MapAdressBtn = this.transform.Find("Top/MapAdressBtn").GetComponent<Button>();
        if (MapAdressBtn != null)
        {
            MapAdressBtn.onClick.AddListener(OnMapAdressBtn);
        }
        HousewearBtn = this.transform.Find("Center/CommunityUploadHouseType/GameObject/HousewearBtn").GetComponent<Button>();
        if (HousewearBtn != null)
        {
            HousewearBtn.onClick.AddListener(OnHousewearBtn);
        }
        FreeUploadBtn = this.transform.Find("Center/CommunityUploadHouseType/FreeUploadBtn").GetComponent<Button>();
        if (FreeUploadBtn != null)
        {
            FreeUploadBtn.onClick.AddListener(OnFreeUploadBtn);
        }
        Housewear = this.transform.Find("Center/CommunityUploadHouseType/GameObject/HousewearBtn/Image/Housewear").GetComponent<Text>();
        IsFreeUpload = this.transform.Find("Center/CommunityUploadHouseType/FreeUploadBtn/Text").GetComponent<Text>();
        title = this.transform.Find("Top/Title").GetComponent<Text>();
        Area = this.transform.Find("Center/CommunityUploadHouseType/GameObject/InputField").GetComponent<InputField>();
        //选择居室页面
        HouseSelect = this.transform.Find("Center/CommunityUploadHouseType/HouseSelect").GetComponent<RectTransform>();
        HouseImage = this.transform.Find("Center/CommunityUploadHouseType/HouseImage").GetComponent<RawImage>();
        // The picker panel also serves as the toggle group that holds the room toggles.
        HouseGroup = this.transform.Find("Center/CommunityUploadHouseType/HouseSelect").GetComponent<ToggleGroup>();
        Oneresidence = this.transform.Find("Center/CommunityUploadHouseType/HouseSelect/Oneresidence").GetComponent<Toggle>();

        if (Oneresidence != null)
        {
            Oneresidence.onValueChanged.AddListener(OnselectHouseBtn);
        }
        Tworesidence = this.transform.Find("Center/CommunityUploadHouseType/HouseSelect/Tworesidence").GetComponent<Toggle>();
        if (Tworesidence != null)
        {
            Tworesidence.onValueChanged.AddListener(OnselectHouseBtn);
        }
        Threeresidence = this.transform.Find("Center/CommunityUploadHouseType/HouseSelect/Threeresidence").GetComponent<Toggle>();
        if (Threeresidence != null)
        {
            Threeresidence.onValueChanged.AddListener(OnselectHouseBtn);
        }
        Fourresidence = this.transform.Find("Center/CommunityUploadHouseType/HouseSelect/Fourresidence").GetComponent<Toggle>();
        if (Fourresidence != null)
        {
            Fourresidence.onValueChanged.AddListener(OnselectHouseBtn);
        }
        Fiveresidence = this.transform.Find("Center/CommunityUploadHouseType/HouseSelect/Fiveresidence").GetComponent<Toggle>();
        if (Fiveresidence != null)
        {
            Fiveresidence.onValueChanged.AddListener(OnselectHouseBtn);
        }

    }

    /// <summary>
    /// Runs on every value change of any of the five toggles and ignores the new value, so
    /// switching the selection inside the group can dispatch once for the toggle turning off and
    /// once for the one turning on.
    /// </summary>
    private void OnselectHouseBtn(bool arg0)
    {
        QCMessageManager.instance.Dispatch("communityuploadhousetype_housetoggleselect_click");
    }

    private void OnFreeUploadBtn()
    {
        QCMessageManager.instance.Dispatch("communityuploadhousetype_freeupload_click");
    }

    //选择房型页面
    private void OnHousewearBtn()
    {
        QCMessageManager.instance.Dispatch("communityuploadhousetype_housewear_click");
    }
    private void OnMapAdressBtn()
    {
        QCMessageManager.instance.Dispatch("communityuploadhousetype_mapadress_click");
    }
    private void OnBackBtn()
    {
        QCMessageManager.instance.Dispatch("communityuploadhousetype_back_click");
    }
    public void Start()
    {
    }

    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        // A click whose entered object is anything other than the picker hides it. With the bottom
        // edge inset at -400 and a height of 100, the panel spans from 400 to 300 units below the
        // parent's bottom, entirely outside it.
        if (eventData.pointerEnter.name != "HouseSelect")
        {
            HouseSelect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, -400, 100);

        }

    }

    public override void Init()
    {
        // LoadImage resizes the texture to the decoded image, so 100x100 is only a starting size;
        // imgData must already hold the photo bytes.
        Texture2D t = new Texture2D(100, 100);
        ImageConversion.LoadImage(t, AppProxy.instance.uploadhousepicvo.imgData);
        HouseImage.texture = t;
        Housewear.text = "居室";
        Area.text = string.Empty;
        // Zero means no room count has been chosen yet.
        roomNum = 0;
    }
    public override void SetData(object data)
    {
        vo = data as BackReUploadVO;
    }
    /// <summary>
    /// With "first", the title comes from the upload record's name, and nothing changes if that
    /// record is absent. Any other argument uses the village name from the VO given to SetData,
    /// which must have been called first.
    /// </summary>
    public void First(string arg)
    {
        if (arg == "first")
        {
            if (AppProxy.instance.uploadhousepicvo == null)
            {
                return;
            }
            title.text = AppProxy.instance.uploadhousepicvo.name;

        }
        else
        {
            title.text = vo.villageName;
        }
    }
}
