/*
 * A UI view for one house listing. Awake finds its child widgets by fixed paths under this
 * transform, and Start wires each button to a handler that only dispatches a HouseDetailsMediator
 * constant with a null body. SetData stores the Hotel and fills the labels and image.
 * HouseDetailsCommand later reads the stored hotel, so the 4D and map actions rely on SetData
 * having run first.
 */
using DG.Tweening;    
using UnityEngine; 
using UnityEngine.UI; 
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;

/// <summary>
/// 房源详情页界面
/// </summary>
public class HouseDetailsPage : UIViewBase
{
    /// <summary>
    /// This value is also one of the notification names HouseDetailsMediator listens for, and its
    /// command opens the MyPlan view for it.
    /// </summary>
    public const string NAME = "HouseDetails";
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public Button CloseBtn;
    /// <summary>
    /// 小区名字
    /// </summary>
    public Text CommunityName;
    /// <summary>
    /// 小区地址
    /// </summary>
    public Text CommunityAddress;
    /// <summary>
    /// 查看地图按钮
    /// </summary>
    public Button NavBtn;
    /// <summary>
    /// 户型、居室
    /// </summary>
    public Text HouseNum;
    /// <summary>
    /// 面积
    /// </summary>       
    public Text Area;
    /// <summary>
    /// 按钮
    /// </summary>       
    public Button Btn_4D;
    /// <summary>
    /// 收藏图标
    /// </summary>
    public Button CollectionBtn;
    /// <summary>
    /// 房源图片
    /// </summary>
    public Image HouseImage;

    /// <summary>
    /// Set only by SetData. HouseDetailsCommand reads it for ids and coordinates.
    /// </summary>
    public Hotel hotel;

    public void Awake()
    {
        // The paths must match the prefab hierarchy. If a name changes, Find returns null and the
        // GetComponent call throws.
        CloseBtn = transform.Find("Top/CloseBtn").GetComponent<Button>();
        CommunityName = transform.Find("Center/Information/CommunityName/Name").GetComponent<Text>();
        CommunityAddress = transform.Find("Center/Information/CommunityAdress/Adress").GetComponent<Text>();
        NavBtn = transform.Find("Center/Information/MapAdress").GetComponent<Button>();
        HouseNum = transform.Find("Center/CreatCommunity/HouseImage/HouseNum").GetComponent<Text>();
        Area = transform.Find("Center/CreatCommunity/HouseImage/Area").GetComponent<Text>();
        Btn_4D = transform.Find("Center/CreatCommunity/HouseImage/Btn_4D").GetComponent<Button>();
        CollectionBtn = transform.Find("Center/CreatCommunity/HouseImage/CollectionBtn").GetComponent<Button>();
        // HouseImage is the parent of the room-count, area, 4D and collection widgets, and the
        // listing picture is loaded onto it.
        HouseImage = transform.Find("Center/CreatCommunity/HouseImage").GetComponent<Image>();
    }

    /// <summary>
    /// Each button is null-checked before a listener is added, but Awake would already have thrown
    /// on a missing path.
    /// </summary>
    public void Start()
    {
        //关闭按钮点击方法
        if (CloseBtn != null)
        {
            CloseBtn.onClick.AddListener(OnCloseBtnClick);
        }
        //查看地图按钮点击方法
        if (NavBtn != null)
        {
            NavBtn.onClick.AddListener(OnNavBtnClick);
        }
        //确认进入4D按钮点击方法
        if (Btn_4D != null)
        {
            Btn_4D.onClick.AddListener(OnBtn_4DClick);
        }
        //取消房源收藏按钮点击方法
        if (CollectionBtn != null)
        {
            CollectionBtn.onClick.AddListener(OnCollectionBtnClick);
        }

    }
    //取消房源收藏按钮点击方法
    private void OnCollectionBtnClick()
    {
       //发送取消房源收藏按钮消息
        QCMessageManager.instance.Dispatch(HouseDetailsMediator.HOUSEDETAILS_COLLECTIONBTN_CLICK, null, string.Empty);
    }
    //确认进入4D按钮点击方法
    private void OnBtn_4DClick()
    {
        //发送确认进入4D按钮消息
        QCMessageManager.instance.Dispatch(HouseDetailsMediator.HOUSEDETAILS_BTN_4D_CLICK, null, string.Empty);
        
    }
    //查看地图按钮点击方法
    private void OnNavBtnClick()
    {
        //发送查看地图消息
        QCMessageManager.instance.Dispatch(HouseDetailsMediator.HOUSEDETAILS_NAVBTN_CLICK, null, string.Empty);
    }
    //确认关闭按钮点击方法
    private void OnCloseBtnClick()
    {
        //发送确认关闭按钮消息
        QCMessageManager.instance.Dispatch(HouseDetailsMediator.HOUSEDETAILS_CLOSEBTN_CLICK, null, string.Empty);
    }
    public override void Init()
    {
       
    }

    public override void SetData(object data)
    {
        // A non-Hotel payload sets hotel to null and returns, so the labels keep the previous
        // listing's text.
        hotel = data as Hotel;
        if (hotel == null)
        {
            return;
        }
        // An empty village name or address leaves the label's earlier text unchanged rather than
        // clearing it.
        if (!string.IsNullOrEmpty(hotel.villageName))
        {
            CommunityName.text = hotel.villageName;
        }
        if (!string.IsNullOrEmpty(hotel.addrFullInfo))
        {
            CommunityAddress.text = hotel.addrFullInfo;
        }
        // Area and room count are always written. For example, area 89 and roomNum 3 show "89平米"
        // and "3居室".
        this.Area.text = hotel.area + "平米";
        this.HouseNum.text = hotel.roomNum + "居室";
        // With no picture URL, the image keeps whatever sprite it already had.
        if (!string.IsNullOrEmpty(hotel.housePicUrl))
        {
            QCResourceManager.Instance.SetSprite(hotel.housePicUrl, this.HouseImage, true);
        }



    }
}
