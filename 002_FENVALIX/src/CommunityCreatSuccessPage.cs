/*
 * Unity view that confirms a newly created community and offers a photo upload. Awake finds its
 * buttons and texts by child path and wires each button to a handler that dispatches a fixed event
 * string, which the mediator relays to the command. SetData stores the CreatSuccesVO it receives
 * and shows its name and address. The command later reads the coordinates and id from that stored
 * object for the map view and the upload record. Init does nothing, so the screen's content comes
 * only from SetData.
 */
using RALNOZA.Core.Manager;
using UnityEngine;
using UnityEngine.UI;

public class CommunityCreatSuccessPage : UIViewBase
{
    public const string NAME = "CommunityCreatSuccess";
    public UnityEngine.UI.Button BackBtn;
    public UnityEngine.UI.Button HousewearBtn;
    public UnityEngine.UI.Button AreaBtn;
    public UnityEngine.UI.Button MapAdressBtn;
    public UnityEngine.UI.Button UploadBtn;
    public Text Title;
    public Text CommunityAdress;
    public Text Community4DNum;
    public Text Housewear;
    public Text Area;
    public Text TipsText;
    /// <summary>
    /// Set by SetData and read by the command for the map and upload steps; it is null until data
    /// arrives.
    /// </summary>
    public CreatSuccesVO creatSuccesVO;


    public CommunityCreatSuccessPage()
    {
    }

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
        MapAdressBtn = transform.Find("Top/MapAdressBtn").GetComponent<Button>();
        if (MapAdressBtn != null)
        {
            MapAdressBtn.onClick.AddListener(OnMapAdressBtn);
        }
        // The upload button sits under the success panel, not under Information.
        UploadBtn = transform.Find("Center/CreatCommunitySuccess/UploadBtn").GetComponent<Button>();
        if (UploadBtn != null)
        {
            UploadBtn.onClick.AddListener(OnUploadBtn);
        }
        Title = transform.Find("Top/Title").GetComponent<Text>();
        CommunityAdress = transform.Find("Center/Information/Adress/CommunityAdress").GetComponent<Text>();
        Community4DNum = transform.Find("Center/Information/4DNum/Community4DNum").GetComponent<Text>();
        Housewear = transform.Find("Center/Information/HousewearBtn/Housewear").GetComponent<Text>();
        Area = transform.Find("Center/Information/AreaBtn/Area").GetComponent<Text>();
        // Tip label that SetData fills from the community name.
        TipsText = transform.Find("Center/Tips/TipsText").GetComponent<Text>();
    }

    void OnUploadBtn()
    {
        // Starts the camera flow through the mediator and command.
        QCMessageManager.instance.Dispatch("communitycreatsuccess_upload_click");
    }

    void OnMapAdressBtn()
    {
        QCMessageManager.instance.Dispatch("communitycreatsuccess_mapadress_click");
    }

    private void OnAreaBtn()
    {
        QCMessageManager.instance.Dispatch("communitycreatsuccess_area_click");
    }

    private void OnHousewearBtn()
    {
        QCMessageManager.instance.Dispatch("communitycreatsuccess_housewear_click");
    }

    private void OnBackBtn()
    {
        QCMessageManager.instance.Dispatch("communitycreatsuccess_back_click");
    }

    public void Start()
    {
    }

    public override void Init()
    {
    }

    public override void SetData(object data)
    {
        // The data must be a CreatSuccesVO; any other type leaves creatSuccesVO null.
        creatSuccesVO = data as CreatSuccesVO;
        Title.text = creatSuccesVO.name;
        CommunityAdress.text = creatSuccesVO.addr;
        // The tip text is the community name followed by a fixed suffix.
        TipsText.text = creatSuccesVO.name + "已创建";
    }
}
