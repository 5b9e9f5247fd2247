/*
 * Binds one house-type row of the collection list. Init finds the row's child widgets, stores the
 * Hotel and four callbacks, and fills the text, picture and my-home button style. Start hooks each
 * button to a lambda that reads the stored fields when clicked. Because of that, a later Init on a
 * reused row sends clicks to the new Hotel without rehooking.
 */
using System;
using RALNOZA.Core.Manager.Resource;
using UnityEngine;
using UnityEngine.UI;

public class HouseTypeItem : MonoBehaviour {
  
    public Image Avatar; //户型图片


    public Text VillageName;//村庄名字


    public Text AddrFullInfo;//酒店地址
    public Text RoomAndArea;//户型信息

    public Button DeleteBtn;//删除按钮
    public Button NavBtn;//导航按钮

    public Button SettingMyHomeBtn;//设定我的家按钮


    public Text IsSettingMyHomeText;//文字说明

    public Button ItemSelf;//item按钮
    Hotel _data;
    int _index;
    private Action<Hotel> _self;
    private Action<Hotel> _setting;
    private Action<Hotel> _delete;
    private Action<Hotel> _nav;
   
    public void Init(Hotel rData, int rIndex, Action<Hotel> BtnSelf, Action<Hotel> Setting, Action<Hotel> Delete,Action<Hotel> Nav)
    {
        _data = rData;
        _index = rIndex;
        _self = BtnSelf;
        _setting = Setting;
        _delete = Delete;
        _nav = Nav;

        Avatar = transform.Find("RawImage").GetComponent<Image>();

        VillageName = transform.Find("VillageName").GetComponent<Text>();

        AddrFullInfo = transform.Find("AddrFullInfo").GetComponent<Text>();

        NavBtn = transform.Find("NavBtn").GetComponent<Button>();

        RoomAndArea = transform.Find("RoomAndArea").GetComponent<Text>();

        DeleteBtn = transform.Find("DeleteBtn").GetComponent<Button>();

        SettingMyHomeBtn = transform.Find("SettingMyHomeBtn").GetComponent<Button>();

        IsSettingMyHomeText = transform.Find("SettingMyHomeBtn/Text").GetComponent<Text>();

        ItemSelf = transform.GetComponent<Button>();

        // Reset on every bind.
        SettingMyHomeBtn.interactable = true;

        // An empty value leaves the picture or label as it already is.
        if (!string.IsNullOrEmpty(rData.housePicUrl))
        {
            QCResourceManager.Instance.SetSprite(rData.housePicUrl, Avatar, false);
        }
        if (!string.IsNullOrEmpty(rData.villageName))
        {
            VillageName.text = rData.villageName;
        }
        if (!string.IsNullOrEmpty(rData.addrFullInfo))
        {
            AddrFullInfo.text = rData.addrFullInfo;
        }
        // E.g. roomNum 3 and area 89 give "3居室    89m²".
        RoomAndArea.text = rData.roomNum + "居室    " + rData.area + "m²";
        // isMyHome 1 and 0 pick the two button styles; any other value leaves the button's text
        // and colour unchanged.
        if (rData.isMyHome == 1)
        {
            IsSettingMyHomeText.text = "我家4D户型";
            SettingMyHomeBtn.GetComponent<Image>().color = new Color32(255, 186, 21, 255);
        }
        else if (rData.isMyHome == 0)
        {
            SettingMyHomeBtn.GetComponent<Image>().color = new Color32(226, 226, 226, 255);
            IsSettingMyHomeText.text = "设定为我家";
        }
    }
    // Use this for initialization
    void Start()
    {
        // Start reads the buttons Init found. Each button's runtime listeners are dropped first,
        // so a click reaches only the stored callback, and a null callback makes the click do
        // nothing.
        if (ItemSelf != null)
        {
            ItemSelf.onClick.RemoveAllListeners();
            ItemSelf.onClick.AddListener(() =>
            {
                if (_self == null)
                {
                    return;
                }
                _self(_data);
            });
        }
        if (DeleteBtn != null)
        {
            DeleteBtn.onClick.RemoveAllListeners();
            DeleteBtn.onClick.AddListener(() =>
            {
                if (_delete == null)
                {
                    return;
                }
                _delete(_data);
            });
        }
        if (SettingMyHomeBtn != null)
        {
            SettingMyHomeBtn.onClick.RemoveAllListeners();
            SettingMyHomeBtn.onClick.AddListener(() =>
            {
                if (_setting == null)
                {
                    return;
                }
                _setting(_data);
            });
        }
        if (NavBtn != null)
        {
            NavBtn.onClick.RemoveAllListeners();
            NavBtn.onClick.AddListener(() =>
            {
                if (_nav == null)
                {
                    return;
                }
                _nav(_data);
            });
        }
    }
}
