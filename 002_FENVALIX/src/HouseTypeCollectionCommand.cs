/*
 * Runs every action of the collected-house list page. The mediator forwards each event under this
 * command's NAME, with the original event name as the notification type, and Execute switches on
 * that type. Filter clicks copy a button's label into the room or area label. SetHouseTypeValue or
 * RequestMessage then turn those two labels into a list query sent through AppProxy. List results
 * are read from HouseTypeCollectionProxy and either replace the shown list or are appended,
 * depending on the static flag. The delete and set-as-home flows store the chosen Hotel on the
 * view as CurrentHotel and act on it when the later confirmation or result notification arrives.
 */
using System;
using RALNOZA.Core.Manager;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;



/// <summary>
/// 收藏户型页面 命令
/// </summary>
public class HouseTypeCollectionCommand : SimpleCommand
{
    public const string NAME = "HouseTypeCollectionCommand";

    /// <summary>
    /// Static so it survives between executions, since PureMVC builds a new command instance for
    /// each notification. True means the next non-empty list result replaces the shown list; false
    /// means it is appended as a further page.
    /// </summary>
    static bool flag;
    /// <summary>
    /// True until the first non-empty list result is shown, and that result also goes through
    /// RefreshData. Nothing in this class sets it back to true, so later visits to the page skip
    /// that call.
    /// </summary>
    static bool _isInitRequst = true;

    HouseTypeCollectionMediator _mediator;
    public HouseTypeCollectionMediator mediator
    {
        // Looked up once per command instance and then cached. It is null if no mediator is
        // registered under that name or the registered one is another type.
        get { return this._mediator ?? (this._mediator = this.Facade.RetrieveMediator(HouseTypeCollectionMediator.NAME) as HouseTypeCollectionMediator); }
    }
    AppProxy _proxy;
    public AppProxy proxy
    {
        get { return this._proxy ?? (this._proxy = this.Facade.RetrieveProxy(AppProxy.NAME) as AppProxy); }
    }
    public override void Execute(INotification notification)
    {
        // Every case needs the mediator's view or the app proxy, so if either is missing the
        // notification is ignored.
        if (mediator == null) return;
        if (proxy == null) return;

        // The type carries the event name the mediator forwarded. A type that matches no case does
        // nothing.
        switch (notification.Type)
        {
            case HouseTypeCollectionMediator.HOUSETYPECOLLECTION_BACKBTN_CLICK:
                {
                    SendNotification(UIMediator.UI_BACK_LAST_PAGE, UIType.LAYER_UI);
                }
                break;

            case HouseTypeCollectionMediator.HOUSETYPECOLLECTION_FINDHOTELBTN_CLICK:
                {
                    SendNotification(UIMediator.UI_SHOW_VIEW, "CommunitySelectMap");
                }
                break;

            case HouseTypeCollectionMediator.HOUSETYPECOLLECTION_SELECTAREABTN_CLICK:
                {
                    mediator.view.OpenPop(PopEnum.AreaPop);
                }
                break;

            case HouseTypeCollectionMediator.HOUSETYPECOLLECTION_SELECTROOMBTN_CLICK:
                {
                    mediator.view.OpenPop(PopEnum.JushiPop);

                }
                break;

            case UIViewBase.EVENT_VIEW_ENTER:
                {
                    // Resetting both labels to their placeholder texts makes the request below
                    // send roomNum 0 and areaPeriod 0, so entering the page clears any earlier
                    // filter. The labels must be set first because RequestMessage reads them.
                    mediator.view.SelectAreaBtnText.text = "面积";
                    mediator.view.SelectRoomBtnText.text = "居室";

                    HouseTypeCollectionProxy pro = (HouseTypeCollectionProxy)Facade.RetrieveProxy(HouseTypeCollectionProxy.NAME);
                    // Starts at page 1 with page size 20, the same size filter changes use
                    // through SetHouseTypeValue; its result replaces the shown list.
                    flag = true;
                    RequestMessage(1);

                    break;
                }

            #region 收藏事件
            case HouseTypeCollectionMediator.HOUSETYPECOLLECTION_DELETEHOUSEBTN_CLICK:  //收藏户型删除
                {
                    DebugConsole.Log("点击取消收藏了");
                    // The body is the Hotel of the clicked row. Keeping it on the view lets the
                    // DELETEHOTEL case know which house to remove when it arrives.
                    mediator.view.CurrentHotel = (Hotel)notification.Body;

                    SendNotification(UIMediator.UI_SHOW_VIEW, "IsDeletePop", UIType.LAYER_POPUP);


                    break;
                }
            #endregion
            case "DELETEHOTEL":
                {
                    // Acts on the Hotel stored by the delete click. A house marked as home
                    // (isMyHome 1) is not removed, and a prompt is shown instead.
                    if (mediator.view.CurrentHotel.isMyHome != 1)
                    {
                        proxy.Cancel_HouseCollection(mediator.view.CurrentHotel.houseId, 0);
                    }
                    else
                    {
                        SendNotification("GlobalPromptMediator", "请更改我家户型后删除！");
                    }
                    break;
                }

            #region 户型导航事件
            case HouseTypeCollectionMediator.HOUSETYPECOLLECTION_NAVBTN_CLICK:  //户型导航
                {
                    Hotel hotel = (Hotel)notification.Body;
                    // One non-negative coordinate is enough to open the map; nothing is shown only
                    // when both are negative. The map gets the position as one string, so
                    // longitude 116.4 and latitude 39.9 become "116.4,39.9".
                    if (hotel.longitude >= 0 || hotel.latitude >= 0)
                    {
                        DebugConsole.Log("有经纬度 可定位");
                        SendNotification(UIMediator.UI_SHOW_VIEW_DATA, new UIViewVO("NavMap", "LayerUI", "" + hotel.longitude + "," + hotel.latitude));
                    }



                    break;
                }
            #endregion

            #region 设置为我的户型
            case HouseTypeCollectionMediator.HOUSETYPECOLLECTION_SETTINGMYHOMEBTN_CLICK:  //设置为我的户型
                {
                    DebugConsole.Log("点击设置为我家了");
                    Hotel hotel = (Hotel)notification.Body;
                    mediator.view.CurrentHotel = hotel;
                    // A house that is not yet home first gets a confirmation popup, whose answer
                    // comes back as OKSETTINGMYHOME. A house that already is home opens the home
                    // page at once and changes state using its homeHouseId.
                    if (hotel.isMyHome != 1)
                    {
                        UIViewVO vo = new UIViewVO("IsSettingMyHomePop", "LayerPopup", "是否确认设定为我家户型?");
                        SendNotification(UIMediator.UI_SHOW_VIEW_DATA, vo);
                    }
                    else
                    {
                        SendNotification(UIMediator.UI_SHOW_VIEW, "QCHomeUI", "LayerUI");
                        var currentPage = HouseModelController.instance.pageName;
                        TransitionVO tVO = new TransitionVO
                        {
                            PageName = currentPage,
                            StateID = StateID.QCHomeUIMyHomePage,
                            Look4D = mediator.view.CurrentHotel.homeHouseId,
                            Mono = mediator.view,
                        };
                        RALNOZA.Core.Manager.QCMessageManager.instance.Dispatch("QCHouseToolCommand", tVO, "QCHouseTool_ChangeState");
                    }
                    break;
                }
            #endregion

            #region 户型详情按钮点击
            case HouseTypeCollectionMediator.HOUSETYPECOLLECTION_HOUSEDETAILSBTN_CLICK:  //户型详情
                {
                    Hotel hotel = (Hotel)notification.Body;
                    UIViewVO vo = new UIViewVO("HouseDetails", "LayerUI", hotel);
                    SendNotification(UIMediator.UI_SHOW_VIEW_DATA, vo);
                    break;
                }
            #endregion

            #region 收藏户型列表查询结果
            case "net_api_succeedbuild/user/v1/store/house/list":
                {
                    // With a null body there is nothing to show. Returning here leaves flag as it
                    // was.
                    if (notification.Body == null)
                        return;

                    HouseTypeCollectionProxy pro = (HouseTypeCollectionProxy)Facade.RetrieveProxy(HouseTypeCollectionProxy.NAME);
                    // The list is read from the proxy, not from the body, so the proxy must
                    // already hold the result when this notification arrives.
                    BackHotelListVO hotelVo = pro.hotelVO;
                    if (hotelVo != null)
                    {
                        // An empty result clears the scroll view and returns before flag is
                        // cleared. If flag was set, the next non-empty result is still treated as
                        // a replacement.
                        if (hotelVo.totalCount <= 0)
                        {
                            mediator.view.ScrollView.SetListItemCount(0, true);
                            mediator.view.ScrollView.RefreshAllShownItem();
                            return;
                        }
                        if (_isInitRequst)
                        {
                            // Only the first non-empty result calls RefreshData, and it then also
                            // passes through Refresh or RefreshLoadMore below.
                            mediator.view.RefreshData(hotelVo);
                            _isInitRequst = false;
                        }

                        // Set by page entry, filter changes, removals and home changes, so those
                        // results replace the list; paging results with the flag false are appended.
                        if (flag)
                        {
                            mediator.view.Refresh(hotelVo);
                            flag = false;
                        }
                        else
                        {
                            mediator.view.RefreshLoadMore(hotelVo);
                        }
                    }
                }
                break;
            #endregion
            case HouseTypeCollectionMediator.HOUSETYPECOLLECTION_GETMORE_EVENT:
                {
                    // The body must be a boxed int page index, or this cast throws. flag is left
                    // as it is, so once an earlier replacement has cleared it, this page is
                    // appended.
                    int currPageIndex = (int)notification.Body;
                    RequestMessage(currPageIndex);
                }
                break;

            #region 收藏户型删除请求更新结果
            case "net_api_succeedbuild/user/v1/store/house/update":
                {
                    // A removal changes the list, so it is reloaded from page 1 with the current
                    // filters and shown as a replacement.
                    flag = true;
                    SetHouseTypeValue();
                    break;
                }
            #endregion

            #region 设置我家户型更新结果
            case "net_api_succeedbuild/user/v1/home/update":
                {
                    flag = true;
                    // ChangeMyHome receives the Hotel stored by the set-home click, and then the
                    // list is reloaded from page 1 as a replacement.
                    proxy.ChangeMyHome(mediator.view.CurrentHotel);
                    SetHouseTypeValue();
                    break;
                }
            #endregion

            case "OKSETTINGMYHOME":
                {
                    // Only a body whose text is "1" counts as confirmation. A null body or any
                    // other value changes nothing.
                    if (notification.Body != null && notification.Body.ToString() == "1")
                    {
                        if (mediator.view.CurrentHotel.isMyHome != 1)
                        {
                            // A house with no homeHouseId cannot be sent to Setting_MyHome, so a
                            // different popup is shown with the Hotel instead.
                            if (!string.IsNullOrEmpty(mediator.view.CurrentHotel.homeHouseId))
                            {
                                proxy.Setting_MyHome(mediator.view.CurrentHotel.homeHouseId);
                            }
                            else
                            {
                                UIViewVO vo = new UIViewVO("HouseCollectionPOP", "LayerPopup", mediator.view.CurrentHotel);
                                SendNotification(UIMediator.UI_SHOW_VIEW_DATA, vo);
                            }
                        }
                        else
                        {
                            SendNotification(UIMediator.UI_SHOW_VIEW_DATA, new UIViewVO("QCHomeUI", UIType.LAYER_UI, mediator.view.CurrentHotel.homeHouseId));
                        }
                    }
                    break;
                }
            #region 居室切换
            case HouseTypeCollectionMediator.HOUSETYPECOLLECTION_ONE_CLICK:
                {
                    // The label must be updated before SetHouseTypeValue, because that method
                    // builds its filter from the label text. The button's first child must hold a
                    // Text, or GetComponent returns null and this line throws. The other room and
                    // area buttons follow the same order.
                    mediator.view.SelectRoomBtnText.text = mediator.view.One.transform.GetChild(0).GetComponent<Text>().text;
                    mediator.view.OpenPop(PopEnum.JushiPop);
                    flag = true;
                    SetHouseTypeValue();
                }
                break;

            case HouseTypeCollectionMediator.HOUSETYPECOLLECTION_TWO_CLICK:
                {
                    mediator.view.SelectRoomBtnText.text = mediator.view.Two.transform.GetChild(0).GetComponent<Text>().text;
                    mediator.view.OpenPop(PopEnum.JushiPop);
                    flag = true;
                    SetHouseTypeValue();
                }
                break;

            case HouseTypeCollectionMediator.HOUSETYPECOLLECTION_THREE_CLICK:
                {
                    mediator.view.SelectRoomBtnText.text = mediator.view.Three.transform.GetChild(0).GetComponent<Text>().text;
                    mediator.view.OpenPop(PopEnum.JushiPop);
                    flag = true;
                    SetHouseTypeValue();
                }
                break;

            case HouseTypeCollectionMediator.HOUSETYPECOLLECTION_FOUR_CLICK:
                {
                    mediator.view.SelectRoomBtnText.text = mediator.view.Four.transform.GetChild(0).GetComponent<Text>().text;
                    mediator.view.OpenPop(PopEnum.JushiPop);
                    flag = true;
                    SetHouseTypeValue();
                }
                break;

            case HouseTypeCollectionMediator.HOUSETYPECOLLECTION_FIVE_CLICK:
                {
                    mediator.view.SelectRoomBtnText.text = mediator.view.Five.transform.GetChild(0).GetComponent<Text>().text;
                    mediator.view.OpenPop(PopEnum.JushiPop);
                    flag = true;
                    SetHouseTypeValue();
                }
                break;
            #endregion

            #region 面积切换
            case HouseTypeCollectionMediator.HOUSETYPECOLLECTION_BTN_50_CLICK:
                {
                    // Same pattern as the room buttons. The filter applies only if the button's
                    // text is one of the area strings mapped in SetHouseTypeValue.
                    mediator.view.SelectAreaBtnText.text = mediator.view.Btn_50.transform.GetChild(0).GetComponent<Text>().text;
                    mediator.view.OpenPop(PopEnum.AreaPop);
                    flag = true;
                    SetHouseTypeValue();
                }
                break;

            case HouseTypeCollectionMediator.HOUSETYPECOLLECTION_BTN_50_70_CLICK:
                {
                    mediator.view.SelectAreaBtnText.text = mediator.view.Btn_50_70.transform.GetChild(0).GetComponent<Text>().text;
                    mediator.view.OpenPop(PopEnum.AreaPop);
                    flag = true;
                    SetHouseTypeValue();
                }
                break;

            case HouseTypeCollectionMediator.HOUSETYPECOLLECTION_BTN_70_90_CLICK:
                {
                    mediator.view.SelectAreaBtnText.text = mediator.view.Btn_70_90.transform.GetChild(0).GetComponent<Text>().text;
                    mediator.view.OpenPop(PopEnum.AreaPop);
                    flag = true;
                    SetHouseTypeValue();
                }
                break;

            case HouseTypeCollectionMediator.HOUSETYPECOLLECTION_BTN_90_110_CLICK:
                {
                    mediator.view.SelectAreaBtnText.text = mediator.view.Btn_90_110.transform.GetChild(0).GetComponent<Text>().text;
                    mediator.view.OpenPop(PopEnum.AreaPop);
                    flag = true;
                    SetHouseTypeValue();
                }
                break;

            case HouseTypeCollectionMediator.HOUSETYPECOLLECTION_BTN_110_130_CLICK:
                {
                    mediator.view.SelectAreaBtnText.text = mediator.view.Btn_110_130.transform.GetChild(0).GetComponent<Text>().text;
                    mediator.view.OpenPop(PopEnum.AreaPop);
                    flag = true;
                    SetHouseTypeValue();
                }
                break;

            case HouseTypeCollectionMediator.HOUSETYPECOLLECTION_BTN_130_150_CLICK:
                {
                    mediator.view.SelectAreaBtnText.text = mediator.view.Btn_130_150.transform.GetChild(0).GetComponent<Text>().text;
                    mediator.view.OpenPop(PopEnum.AreaPop);
                    flag = true;
                    SetHouseTypeValue();
                }
                break;

            case HouseTypeCollectionMediator.HOUSETYPECOLLECTION_BTN_150_200_CLICK:
                {
                    mediator.view.SelectAreaBtnText.text = mediator.view.Btn_150_200.transform.GetChild(0).GetComponent<Text>().text;
                    mediator.view.OpenPop(PopEnum.AreaPop);
                    flag = true;
                    SetHouseTypeValue();
                }
                break;

            case HouseTypeCollectionMediator.HOUSETYPECOLLECTION_BTN_200_CLICK:
                {
                    mediator.view.SelectAreaBtnText.text = mediator.view.Btn_200.transform.GetChild(0).GetComponent<Text>().text;
                    mediator.view.OpenPop(PopEnum.AreaPop);
                    flag = true;
                    SetHouseTypeValue();
                }
                break;
            #endregion
        }
    }

    /// <summary>
    /// Builds a page-1 request from the two filter labels. Page size is 20 here as in
    /// RequestMessage, so a later "more" page index follows on from this page.
    /// </summary>
    private void SetHouseTypeValue()
    {
        SendGetHouseCollectionVO s = new SendGetHouseCollectionVO();
        s.pageNo = 1;
        s.pageSize = 20;

        //居室赋值
        switch (mediator.view.SelectRoomBtnText.text.ToString())
        {
            case "一居室":
                s.roomNum = 1;
                break;

            case "二居室":
                s.roomNum = 2;
                break;

            case "三居室":
                s.roomNum = 3;
                break;

            case "四居室":
                s.roomNum = 4;
                break;

            case "五居室以上":
                s.roomNum = 5;
                break;

            case "居室":
                s.roomNum = 0;
                break;
        }

        //面积赋值
        switch (mediator.view.SelectAreaBtnText.text.ToString())
        {
            case "50㎡以下":
                s.areaPeriod = 1;
                break;

            case "50-70㎡":
                s.areaPeriod = 2;
                break;
            case "70-90㎡":
                s.areaPeriod = 3;
                break;
            case "90-110㎡":
                s.areaPeriod = 4;
                break;
            case "110-130㎡":
                s.areaPeriod = 5;
                break;
            case "130-150㎡":
                s.areaPeriod = 6;
                break;
            case "150-200㎡":
                s.areaPeriod = 7;
                break;
            case "200㎡以上":
                s.areaPeriod = 8;
                break;

            case "面积":
                s.areaPeriod = 0;
                break;
        }
        // Every caller sets flag to true before calling here, so the page-1 result replaces the
        // shown list.
        proxy.Get_HouseCollection(s);
    }
    /// <summary>
    /// Same label mapping as SetHouseTypeValue, but with the page chosen by the caller; the page
    /// size of 20 is the same.
    /// </summary>
    public void RequestMessage(int page)
    {
        SendGetHouseCollectionVO s = new SendGetHouseCollectionVO();
        // The caller's page goes into pageNo unchanged: page entry passes 1, and load-more passes
        // the index from the notification body.
        s.pageNo = page;
        s.pageSize = 20;

        //居室赋值
        switch (mediator.view.SelectRoomBtnText.text.ToString())
        {
            case "一居室":
                s.roomNum = 1;
                break;

            case "二居室":
                s.roomNum = 2;
                break;

            case "三居室":
                s.roomNum = 3;
                break;

            case "四居室":
                s.roomNum = 4;
                break;

            case "五居室以上":
                s.roomNum = 5;
                break;

            case "居室":
                s.roomNum = 0;
                break;
        }

        //面积赋值
        switch (mediator.view.SelectAreaBtnText.text.ToString())
        {
            case "50㎡以下":
                s.areaPeriod = 1;
                break;

            case "50-70㎡":
                s.areaPeriod = 2;
                break;
            case "70-90㎡":
                s.areaPeriod = 3;
                break;
            case "90-110㎡":
                s.areaPeriod = 4;
                break;
            case "110-130㎡":
                s.areaPeriod = 5;
                break;
            case "130-150㎡":
                s.areaPeriod = 6;
                break;
            case "150-200㎡":
                s.areaPeriod = 7;
                break;
            case "200㎡以上":
                s.areaPeriod = 8;
                break;

            case "面积":
                s.areaPeriod = 0;
                break;
        }
        proxy.Get_HouseCollection(s);
    }
}
