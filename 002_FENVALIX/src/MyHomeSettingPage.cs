/*
 * Shows whether the user has set a home, with city, estate address and estate name fields. Awake
 * finds every widget by a fixed child path and loads two sprites for the main button. Start
 * attaches the back handler and the three field handlers, and each handler dispatches a message
 * string through QCMessageManager. IsSettingMyHome, called by MyHomeSettingCommand on view entry,
 * switches the page between two states. In the set state it shows the stored values, hides the
 * arrows and drops the field listeners. In the unset state it shows placeholders and arrows and
 * re-attaches the listeners.
 */
using DG.Tweening;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 个人信息表中我家设置
/// </summary>
public class MyHomeSettingPage : UIViewBase
{
    /// <summary>
    /// 名称
    /// </summary>
    public new const string NAME = "MyHomeSetting";

    /// <summary>
    /// These public widget fields are all overwritten in Awake from the child paths, so anything
    /// assigned in the inspector is replaced.
    /// </summary>
    public Button BackBtn;
    public Button HotelSettingBtn;
    public Text NoSettingText;
    public Text SettingText;

    /// <summary>
    /// 设置小区名称点击
    /// </summary>
    public Button HousingNameBtn;
    public Text HousingNameText;
    public Text HousingAddressText;

    /// <summary>
    /// 设置小区地址点击
    /// </summary>
    public Button HousingAddressBtn;
    public Image arrow1;
    public Image arrow2;
    public Image arrow3;

    /// <summary>
    /// 设置城市点击按钮
    /// </summary>
    public Button CityBtn;
    public Text CityText;

    public Button RepeatSettingBtn;

    public Image HouseSettingImage;
    public Sprite IsSettingMyHomeImage;
    public Sprite NoSettingMyHomeImage;

    public void Awake()
    {
        // Each path must exist under this object. If Find returns null, the GetComponent call
        // throws a NullReferenceException.
        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();
        HotelSettingBtn = transform.Find("Center/HotelSetting/HotelSettingBtn").GetComponent<Button>();

        // This is the same object as HotelSettingBtn, so this Image is the one whose sprite
        // IsSettingMyHome swaps.
        HouseSettingImage = transform.Find("Center/HotelSetting/HotelSettingBtn").GetComponent<Image>();

        NoSettingText = transform.Find("Center/HotelSetting/HotelSettingBtn/NoSettingText").GetComponent<Text>();
        SettingText = transform.Find("Center/HotelSetting/HotelSettingBtn/SettingText").GetComponent<Text>();

        HousingNameBtn = transform.Find("Center/HousingNameBtn").GetComponent<Button>();
        HousingNameText = transform.Find("Center/HousingNameBtn/Text").GetComponent<Text>();

        HousingAddressBtn = transform.Find("Center/HousingAddressBtn").GetComponent<Button>();
        HousingAddressText = transform.Find("Center/HousingAddressBtn/Text").GetComponent<Text>();


        CityBtn = transform.Find("Center/CityBtn").GetComponent<Button>();
        CityText = transform.Find("Center/CityBtn/Text").GetComponent<Text>();

        RepeatSettingBtn = transform.Find("Center/CompassBtn/RepeatSettingBtn").GetComponent<Button>();

        // Each arrow sits under its field button and is shown only while the home is not set.
        arrow1 = transform.Find("Center/HousingNameBtn/arrow1").GetComponent<Image>();
        arrow2 = transform.Find("Center/HousingAddressBtn/arrow2").GetComponent<Image>();
        arrow3 = transform.Find("Center/CityBtn/arrow3").GetComponent<Image>();

        // These two sprites supply the main button's background, one for the set state and one for
        // the unset state.
        IsSettingMyHomeImage = QCResourceManager.Load<Sprite>(@"Textrue/btn_164_40_mormal@2x");
        NoSettingMyHomeImage = QCResourceManager.Load<Sprite>(@"Textrue/btn_160_48_mormal@2x");
    }

    public void Start()
    {
        // The null checks let the page start even if a button was never resolved.
        if (BackBtn != null)
        {
            BackBtn.onClick.AddListener(OnBackBtnClick);
        }
        // These three listeners are added once here and again in the unset case, which first
        // removes any existing copy.
        if (HousingAddressBtn != null)
        {
            HousingAddressBtn.onClick.AddListener(OnHousingAddressBtnClick);
        }
        if (HousingNameBtn != null)
        {
            HousingNameBtn.onClick.AddListener(OnHousingNameBtnClick);
        }
        if (CityBtn != null)
        {
            CityBtn.onClick.AddListener(OnCityBtnClick);
        }
    }

    /// <summary>
    /// 设置城市按钮点击事件
    /// </summary>
    private void OnCityBtnClick()
    {
        // All three field buttons dispatch this same message. The mediator forwards it as
        // MYHOMESETTING_FINDHOTEL_CLICK, and the command currently takes no action on it.
        QCMessageManager.instance.Dispatch("myhomesetting_findhotel_click");
    }
    
    /// <summary>
    /// 设置小区名称按钮点击事件
    /// </summary>
    private void OnHousingNameBtnClick()
    {
        QCMessageManager.instance.Dispatch("myhomesetting_findhotel_click");
    }

    /// <summary>
    /// 设置小区地质按钮点击事件
    /// </summary>
    private void OnHousingAddressBtnClick()
    {
        QCMessageManager.instance.Dispatch("myhomesetting_findhotel_click");
    }

    #region 页面方法

    /// <summary>
    /// 初始化页面
    /// </summary>
    /// <param name="IsSettingMyHome">是否设置了我家（1：已设置，0：未设置）</param>
    /// <param name="vo">设置我家时的返回VO</param>
    public void IsSettingMyHome(int IsSettingMyHome, GetAllUserInfoVO vo)
    {
        // Values other than 1 and 0 fall through to default and leave the page as it was.
        switch (IsSettingMyHome)
        {
            case 1:
                arrow1.gameObject.SetActive(false);
                arrow2.gameObject.SetActive(false);
                arrow3.gameObject.SetActive(false);
                // RemoveAllListeners drops the listeners added in code, so the three field buttons
                // stop dispatching once a home is set.
                HousingAddressBtn.onClick.RemoveAllListeners();
                HousingNameBtn.onClick.RemoveAllListeners();
                CityBtn.onClick.RemoveAllListeners();
                // Colours are written in 0–255 and divided by 255. For example, 153/255 = 0.6
                // gives a grey that dims the "not set" label, while the "set" label turns white.
                NoSettingText.color = new Color(153f, 153f, 153f, 255f) / 255f;
                SettingText.color = new Color(255f, 255f, 255f, 255f) / 255f;
                HotelSettingBtn.transform.GetComponent<Image>().sprite = IsSettingMyHomeImage;

                // An empty or null field keeps whatever text the label already had, such as a
                // placeholder from an earlier unset call.
                if (!string.IsNullOrEmpty(vo.city))
                {
                    CityText.text = vo.city;
                }

                if(!string.IsNullOrEmpty(vo.addr))
                {
                    HousingAddressText.text = vo.addr;
                }

                if (!string.IsNullOrEmpty(vo.villageName))
                {
                    HousingNameText.text = vo.villageName;
                }
                break;
            case 0:
                arrow1.gameObject.SetActive(true);
                arrow2.gameObject.SetActive(true);
                arrow3.gameObject.SetActive(true);
                // Removes any existing copy of each listener before adding it, so each button
                // keeps a single handler.
                HousingAddressBtn.onClick.RemoveListener(OnHousingAddressBtnClick);
                HousingNameBtn.onClick.RemoveListener(OnHousingNameBtnClick);
                CityBtn.onClick.RemoveListener(OnCityBtnClick);
                HousingAddressBtn.onClick.AddListener(OnHousingAddressBtnClick);
                HousingNameBtn.onClick.AddListener(OnHousingNameBtnClick);
                CityBtn.onClick.AddListener(OnCityBtnClick);
                // These colours are the reverse of the set case: the "not set" label becomes white
                // and the "set" label grey.
                NoSettingText.color = new Color(255f, 255f, 255f, 255f) / 255f;
                SettingText.color = new Color(153f, 153f, 153f, 255f) / 255f;
                HotelSettingBtn.transform.GetComponent<Image>().sprite = NoSettingMyHomeImage;
                // The placeholder texts are restored so that values from an earlier set state do
                // not linger.
                CityText.text = "城市";
                HousingAddressText.text = "小区地址";
                HousingNameText.text = "小区名称";
                break;
            default:
                break;
        }
    }
    #endregion

    #region 按钮相关

    /// <summary>
    /// 返回键点击
    /// </summary>
    private void OnBackBtnClick()
    {
        // The mediator forwards this message to the command, which sends "ui_back_last_page".
        QCMessageManager.instance.Dispatch("myhomesetting_backbtn_click");
    }
    #endregion

    #region 虚方法

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
    }

    /// <summary>
    /// 页面设置数据
    /// </summary>
    /// <param name="data"></param>
    public override void SetData(object data)
    {
    }
    #endregion
}
