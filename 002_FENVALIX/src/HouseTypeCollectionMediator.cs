/*
 * Relays the page's events and server results to HouseTypeCollectionCommand.
 * ListNotificationInterests names the events it wants, and HandleNotification re-sends each one
 * under the command's NAME with the original name as the type. Data that flows on, such as the
 * clicked Hotel, the load-more page index, the list result and the confirmation answer, travels in
 * the body. Filter and navigation clicks and the two update results are forwarded with a null
 * body. The view component is exposed as HouseTypeCollectionPage, and the command reads labels,
 * buttons, pops and the scroll view through it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnityEngine;
using DG.Tweening;


/// <summary>
/// 收藏户型页面 模块调介
/// </summary>
public class HouseTypeCollectionMediator : Mediator
{
    /// <summary>
    /// The command looks this mediator up by this string, so the mediator must be registered under
    /// this name.
    /// </summary>
    public new const string NAME = "HouseTypeCollectionMediator";
    /// <summary>
    /// Each constant is first a notification name listed below and then the type string the command
    /// switches on.
    /// </summary>
    public const string HOUSETYPECOLLECTION_BACKBTN_CLICK = "housetypecollection_backbtn_click";//返回按钮
    public const string HOUSETYPECOLLECTION_SELECTROOMBTN_CLICK = "housetypecollection_selectroombtn_click";//选居室按钮
    public const string HOUSETYPECOLLECTION_SELECTAREABTN_CLICK = "housetypecollection_selectareabtn_click";//选面积按钮
    public const string HOUSETYPECOLLECTION_FINDHOTELBTN_CLICK = "housetypecollection_findhotelbtn_click";//查找酒店按钮
    public const string HOUSETYPECOLLECTION_DELETEHOUSEBTN_CLICK = "housetypecollection_deletehousebtn_click";//收藏户型的删除户型按钮
    public const string HOUSETYPECOLLECTION_SETTINGMYHOMEBTN_CLICK = "housetypecollection_settingmyhomebtn_click";//收藏户型的设置为我的户型按钮

    public const string HOUSETYPECOLLECTION_NAVBTN_CLICK = "housetypecollection_navbtn_click";//户型导航

    public const string HOUSETYPECOLLECTION_HOUSEDETAILSBTN_CLICK = "housetypecollection_housedetailsbtn_click";//户型详情

    /// <summary>
    /// Sent with an int page index in the body, which the command casts directly.
    /// </summary>
    public const string HOUSETYPECOLLECTION_GETMORE_EVENT = "housetypecollection_getmore_event";//滑动加载更多


    /// <summary>
    /// The room and area button events carry no body; the command reads the chosen text from the
    /// matching button on the view.
    /// </summary>
    public const string HOUSETYPECOLLECTION_ONE_CLICK = "housetypecollection_one_click";//查找居室
    public const string HOUSETYPECOLLECTION_TWO_CLICK = "housetypecollection_two_click";
    public const string HOUSETYPECOLLECTION_THREE_CLICK = "housetypecollection_three_click";
    public const string HOUSETYPECOLLECTION_FOUR_CLICK = "housetypecollection_four_click";
    public const string HOUSETYPECOLLECTION_FIVE_CLICK = "housetypecollection_five_click";

    public const string HOUSETYPECOLLECTION_BTN_50_CLICK = "housetypecollection_btn_50_click";//查找面积
    public const string HOUSETYPECOLLECTION_BTN_50_70_CLICK = "housetypecollection_btn_50_70_click";
    public const string HOUSETYPECOLLECTION_BTN_70_90_CLICK = "housetypecollection_btn_70_90_click";
    public const string HOUSETYPECOLLECTION_BTN_90_110_CLICK = "housetypecollection_btn_90_110_click";
    public const string HOUSETYPECOLLECTION_BTN_110_130_CLICK = "housetypecollection_btn_110_130_click";
    public const string HOUSETYPECOLLECTION_BTN_130_150_CLICK = "housetypecollection_btn_130_150_click";
    public const string HOUSETYPECOLLECTION_BTN_150_200_CLICK = "housetypecollection_btn_150_200_click";
    public const string HOUSETYPECOLLECTION_BTN_200_CLICK = "housetypecollection_btn_200_click";


    /// <summary>
    /// Both arguments default to null and are passed to the PureMVC base unchanged.
    /// </summary>
    public HouseTypeCollectionMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) { }

    /// <summary>
    /// A name that is not in this list never reaches HandleNotification, so each new case below
    /// also needs an entry here.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {

        return new List<string>
        {
            HOUSETYPECOLLECTION_BACKBTN_CLICK,

            HOUSETYPECOLLECTION_FINDHOTELBTN_CLICK,//查找酒店按钮
            HOUSETYPECOLLECTION_SELECTAREABTN_CLICK,//查找面积
            HOUSETYPECOLLECTION_SELECTROOMBTN_CLICK,//查找居室按钮

            HOUSETYPECOLLECTION_DELETEHOUSEBTN_CLICK,       //收藏户型删除
            HOUSETYPECOLLECTION_SETTINGMYHOMEBTN_CLICK,     //收藏户型的设置为我的户型按钮

            HOUSETYPECOLLECTION_NAVBTN_CLICK,       //户型导航

            HOUSETYPECOLLECTION_GETMORE_EVENT,      //滑动加载更多

            HOUSETYPECOLLECTION_HOUSEDETAILSBTN_CLICK,         //户型详情按钮

            "net_api_succeedbuild/user/v1/store/house/update",       //删除收藏户型请求结果
            "net_api_succeedbuild/user/v1/store/house/list",         //收藏户型列表查询结果
            "net_api_succeedbuild/user/v1/home/update",              //设置我家户型更新结果

            UIViewBase.EVENT_VIEW_ENTER,

            "OKSETTINGMYHOME",

            HOUSETYPECOLLECTION_ONE_CLICK,
            HOUSETYPECOLLECTION_TWO_CLICK,
            HOUSETYPECOLLECTION_THREE_CLICK,
            HOUSETYPECOLLECTION_FOUR_CLICK,
            HOUSETYPECOLLECTION_FIVE_CLICK,

            HOUSETYPECOLLECTION_BTN_50_CLICK,
            HOUSETYPECOLLECTION_BTN_50_70_CLICK,
            HOUSETYPECOLLECTION_BTN_70_90_CLICK,
            HOUSETYPECOLLECTION_BTN_90_110_CLICK,
            HOUSETYPECOLLECTION_BTN_110_130_CLICK,
            HOUSETYPECOLLECTION_BTN_130_150_CLICK,
            HOUSETYPECOLLECTION_BTN_150_200_CLICK,
            HOUSETYPECOLLECTION_BTN_200_CLICK
        };

    }

    /// <summary>
    /// Each case re-sends the notification with Type set to its own name, which is the key
    /// HouseTypeCollectionCommand.Execute switches on.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        //做消息类型判断
        switch (notification.Name)
        {
            case HOUSETYPECOLLECTION_BACKBTN_CLICK:            //返回按钮
                SendNotification(HouseTypeCollectionCommand.NAME, null, HOUSETYPECOLLECTION_BACKBTN_CLICK);
                break;

            case HOUSETYPECOLLECTION_FINDHOTELBTN_CLICK:            //查找酒店
                SendNotification(HouseTypeCollectionCommand.NAME, null, HOUSETYPECOLLECTION_FINDHOTELBTN_CLICK);
                break;

            case HOUSETYPECOLLECTION_SELECTAREABTN_CLICK:            //查找面积
                SendNotification(HouseTypeCollectionCommand.NAME, null, HOUSETYPECOLLECTION_SELECTAREABTN_CLICK);
                break;

            case HOUSETYPECOLLECTION_SELECTROOMBTN_CLICK:            //查找居室
                SendNotification(HouseTypeCollectionCommand.NAME, null, HOUSETYPECOLLECTION_SELECTROOMBTN_CLICK);
                break;

            case UIViewBase.EVENT_VIEW_ENTER:  //页面进入处理事件

                // The enter event is shared by pages, so only an enter whose type is this
                // mediator's NAME is handled; other pages' enters return here.
                if (notification.Type != NAME)
                    return;

                //初始化面积弹窗
                view.AreaPop.gameObject.SetActive(false);
                // Both pops start hidden before the command resets their labels and loads page 1.
                view.JushiPop.gameObject.SetActive(false);

                SendNotification(HouseTypeCollectionCommand.NAME, null, UIViewBase.EVENT_VIEW_ENTER);
                break;

            case HOUSETYPECOLLECTION_DELETEHOUSEBTN_CLICK:            //收藏户型删除按钮
                // The body is the clicked Hotel, which the command stores as CurrentHotel.
                SendNotification(HouseTypeCollectionCommand.NAME, notification.Body, HOUSETYPECOLLECTION_DELETEHOUSEBTN_CLICK);
                break;

            case HOUSETYPECOLLECTION_SETTINGMYHOMEBTN_CLICK:            //设置为我的户型
                SendNotification(HouseTypeCollectionCommand.NAME, notification.Body, HOUSETYPECOLLECTION_SETTINGMYHOMEBTN_CLICK);
                break;

            case HOUSETYPECOLLECTION_NAVBTN_CLICK:            //户型导航
                SendNotification(HouseTypeCollectionCommand.NAME, notification.Body, HOUSETYPECOLLECTION_NAVBTN_CLICK);
                break;

            case HOUSETYPECOLLECTION_HOUSEDETAILSBTN_CLICK:            //户型详情
                SendNotification(HouseTypeCollectionCommand.NAME, notification.Body, HOUSETYPECOLLECTION_HOUSEDETAILSBTN_CLICK);
                break;

            case "net_api_succeedbuild/user/v1/store/house/list":            //收藏户型列表查询结果
                // The body is passed through, and the command returns early if it is null.
                SendNotification(HouseTypeCollectionCommand.NAME, notification.Body, "net_api_succeedbuild/user/v1/store/house/list");
                break;

            case HOUSETYPECOLLECTION_GETMORE_EVENT:            //滑动加载更多
                SendNotification(HouseTypeCollectionCommand.NAME, notification.Body, HOUSETYPECOLLECTION_GETMORE_EVENT);
                break;

            #region 接口消息
            case "net_api_succeedbuild/user/v1/store/house/update": //收藏户型删除结果
                // The update results are forwarded with a null body; the command reloads using its
                // own labels and CurrentHotel.
                SendNotification(HouseTypeCollectionCommand.NAME, null, "net_api_succeedbuild/user/v1/store/house/update");
                break;

            case "net_api_succeedbuild/user/v1/home/update": //设置我家户型更新结果
                SendNotification(HouseTypeCollectionCommand.NAME, null, "net_api_succeedbuild/user/v1/home/update");
                break;
            #endregion

            case "OKSETTINGMYHOME":   //设置我的
                // The body carries the popup's answer, and the command acts only when its text is
                // "1".
                SendNotification(HouseTypeCollectionCommand.NAME, notification.Body, "OKSETTINGMYHOME");
                break;

            #region 居室切换
            //居室选择按钮点击事件
            case HOUSETYPECOLLECTION_ONE_CLICK:
                SendNotification(HouseTypeCollectionCommand.NAME, null, HOUSETYPECOLLECTION_ONE_CLICK);
                break;

            case HOUSETYPECOLLECTION_TWO_CLICK:
                SendNotification(HouseTypeCollectionCommand.NAME, null, HOUSETYPECOLLECTION_TWO_CLICK);
                break;

            case HOUSETYPECOLLECTION_THREE_CLICK:
                SendNotification(HouseTypeCollectionCommand.NAME, null, HOUSETYPECOLLECTION_THREE_CLICK);
                break;

            case HOUSETYPECOLLECTION_FOUR_CLICK:
                SendNotification(HouseTypeCollectionCommand.NAME, null, HOUSETYPECOLLECTION_FOUR_CLICK);
                break;

            case HOUSETYPECOLLECTION_FIVE_CLICK:
                SendNotification(HouseTypeCollectionCommand.NAME, null, HOUSETYPECOLLECTION_FIVE_CLICK);
                break;
            #endregion

            #region 面积切换
            case HOUSETYPECOLLECTION_BTN_50_CLICK:
                SendNotification(HouseTypeCollectionCommand.NAME, null, HOUSETYPECOLLECTION_BTN_50_CLICK);
                break;

            case HOUSETYPECOLLECTION_BTN_50_70_CLICK:
                SendNotification(HouseTypeCollectionCommand.NAME, null, HOUSETYPECOLLECTION_BTN_50_70_CLICK);
                break;

            case HOUSETYPECOLLECTION_BTN_70_90_CLICK:
                SendNotification(HouseTypeCollectionCommand.NAME, null, HOUSETYPECOLLECTION_BTN_70_90_CLICK);
                break;

            case HOUSETYPECOLLECTION_BTN_90_110_CLICK:
                SendNotification(HouseTypeCollectionCommand.NAME, null, HOUSETYPECOLLECTION_BTN_90_110_CLICK);
                break;

            case HOUSETYPECOLLECTION_BTN_110_130_CLICK:
                SendNotification(HouseTypeCollectionCommand.NAME, null, HOUSETYPECOLLECTION_BTN_110_130_CLICK);
                break;

            case HOUSETYPECOLLECTION_BTN_130_150_CLICK:
                SendNotification(HouseTypeCollectionCommand.NAME, null, HOUSETYPECOLLECTION_BTN_130_150_CLICK);
                break;

            case HOUSETYPECOLLECTION_BTN_150_200_CLICK:
                SendNotification(HouseTypeCollectionCommand.NAME, null, HOUSETYPECOLLECTION_BTN_150_200_CLICK);
                break;

            case HOUSETYPECOLLECTION_BTN_200_CLICK:
                SendNotification(HouseTypeCollectionCommand.NAME, null, HOUSETYPECOLLECTION_BTN_200_CLICK);
                break;
            #endregion

        }
    }

    //表示界面，通过这个视图，mediator监听用户操作
    public HouseTypeCollectionPage view
    {
        // Null when no view component is set or it is not a HouseTypeCollectionPage. The command
        // reads through this property each time it needs the view.
        get { return ViewComponent as HouseTypeCollectionPage; }
    }
}
