/*
 * The order page has a back button and a 4D floor-plan button. Awake finds both by child path.
 * Start hooks them to handlers that dispatch message strings equal to the MyOrderMediator
 * constants, which the mediator forwards to MyOrderCommand.
 */
using DG.Tweening;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 个人信息表中我的订单
/// </summary>
public class MyOrderPage : UIViewBase
{
    /// <summary>
    /// 名称
    /// </summary>
    public new const string NAME = "MyOrder";

    /// <summary>
    /// 返回按钮
    /// </summary>
    public Button BackBtn;

    /// <summary>
    /// 4D户型丁菜
    /// </summary>
    public Button HotelDownLoadBtn;

    public void Awake()
    {
        // Both paths must exist under this object, or GetComponent on the null Find result throws.
        BackBtn = transform.Find("Top/BackBtn").GetComponent<Button>();

        // The child is named "4DHotelDownLoadBtn" and sits under "Center".
        HotelDownLoadBtn = transform.Find("Center/4DHotelDownLoadBtn").GetComponent<Button>();
    }

    public void Start()
    {
        // These null checks keep Start from throwing if a button was not resolved.
        if (BackBtn != null)
        {
            BackBtn.onClick.AddListener(OnBackBtnClick);
        }
        if (HotelDownLoadBtn != null)
        {
            HotelDownLoadBtn.onClick.AddListener(OnHotelDownLoadBtnClick);
        }
    }

    private void OnHotelDownLoadBtnClick()
    {
        // This must match MyOrderMediator.MYORDER_HOTELDOWNLOADBTN_CLICK exactly, or the mediator
        // never sees the click.
        QCMessageManager.instance.Dispatch("myorder_hoteldownloadbtn_click");
    }

    private void OnBackBtnClick()
    {
        // This must match MyOrderMediator.MYORDER_BACKBTN_CLICK.
        QCMessageManager.instance.Dispatch("myorder_backbtn_click");
    }

    /// <summary>
    /// ，虚方法
    /// </summary>
    public override void Init()
    {
    }
    /// <summary>
    /// ，虚方法
    /// </summary>
    public override void SetData(object data)
    {
    }
}
