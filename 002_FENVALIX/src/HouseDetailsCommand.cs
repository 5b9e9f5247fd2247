/*
 * Carries out the house-details page actions that HouseDetailsMediator forwards, picking the
 * action by the notification's Type string. It reaches the page through the mediator's view and
 * the shared AppProxy, both fetched from the Facade on first use, and does nothing if either
 * lookup fails. The 4D button chooses between a preview download, the user's own home and a
 * read-only 4D view of someone else's home. The map button opens a map with the coordinates, close
 * goes back a page, and view_enter_event hands its body to the page.
 */
using UnityEngine; 
using Newtonsoft.Json;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using FENVALIX.House;
using RALNOZA.Core.Manager.Resource;
using System;

/// <summary>
/// 房源详情页Command
/// </summary>
public class HouseDetailsCommand : SimpleCommand
{
    public const string NAME = "HouseDetailsCommand";

    private HouseDetailsMediator _mediator;
    public HouseDetailsMediator mediator
    {
        get
        {
            // A null result is not cached, so a failed lookup is tried again on the next read.
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(HouseDetailsMediator.NAME) as HouseDetailsMediator;
            }
            return _mediator;
        }
    }

    AppProxy _proxy;
    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
            {
                // AppProxy is looked up by the literal name "AppProxy" rather than a constant.
                _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            }
            return _proxy;
        }
    }

    /// <summary>
    /// Both guards must pass before any case runs, because every case reads the mediator's view or
    /// the proxy.
    /// </summary>
    public override void Execute(INotification notification)
    {
        if (mediator == null)
        {
            return;
        }

        //应用代理接受统一的值
        if (proxy == null)
        {
            return;
        }

        // The switch uses Type, not Name, because the mediator sends every action under
        // HouseDetailsCommand.NAME and carries the action in Type.
        switch (notification.Type)
        {
            case HouseDetailsMediator.HOUSEDETAILS_BTN_4D_CLICK:
                {
                    // Only logs the lookup result for the home id. It changes no state.
                    DebugConsole.Log(FindJsonFile.instance.FindJson(mediator.view.hotel.homeHouseId));
                    //判断房源是否已经进行装修，如果没有进行装修进入样板间
                    if (string.IsNullOrEmpty(mediator.view.hotel.homeHouseId))
                    {
                        //进入样板间
                        SendPreHouseDownloadVO SchemeidObj = new SendPreHouseDownloadVO();
                        //获取4D房源的HouseId
                        SchemeidObj.houseId = mediator.view.hotel.houseId;
                        //发送消息调取预下载的方法。进入4 D样板间
                        proxy.Send_PreHousedownload3(SchemeidObj);

                    }
                    else if (mediator.view.hotel.homeHouseId == proxy.getalluserinfoVO.homeHouseId)
                    {
                        //进入我的户型
                        //打开大厅的UI
                        SendNotification("ui_show_view", "QCHomeUI", "LayerUI");
                        // Reached when the listing's homeHouseId equals the logged-in user's, for
                        // example both "H12". The hall UI is opened first, then the house tool is
                        // moved to the MyHomePage state, with that id and the page passed as Mono.
                        var result1 = new TransitionVO
                        {
                            PageName = HouseModelController.instance.pageName,
                            StateID = StateID.QCHomeUIMyHomePage,
                            Look4D = mediator.view.hotel.homeHouseId,
                            Mono = mediator.view
                        };
                        QCMessageManager.instance.Dispatch("QCHouseToolCommand", result1, "QCHouseTool_ChangeState");
                    }
                    else
                    {
                        //打开大厅ui
                        SendNotification("ui_show_view", "QCHomeUI", "LayerUI");
                        //进入查看4d的界面
                        var result = new TransitionVO
                        {
                            PageName = HouseModelController.instance.pageName,
                            StateID = StateID.QCHomeUILook4DPage,
                            Look4D = mediator.view.hotel.homeHouseId,
                            Mono = mediator.view
                        };

                        // Same transition as the own-home branch, but to the Look4DPage state, for
                        // a home that belongs to another user.
                        QCMessageManager.instance.Dispatch("QCHouseToolCommand", result, "QCHouseTool_ChangeState");
                    }
                }
                break;
            case HouseDetailsMediator.HOUSEDETAILS_CLOSEBTN_CLICK:
                {
                    // Closing goes back one page on LayerUI rather than hiding this view by name.
                    SendNotification("ui_back_last_page", "LayerUI");
                }
                break;
            case HouseDetailsMediator.HOUSEDETAILS_COLLECTIONBTN_CLICK:
                {
                }
                break;
            case HouseDetailsMediator.HOUSEDETAILS_NAVBTN_CLICK:
                {
                    // Either coordinate being non-negative is enough. For example, longitude -1
                    // with latitude 30 still opens the map with "-1,30".
                    if (mediator.view.hotel.longitude >= 0 || mediator.view.hotel.latitude >= 0)
                    {
                        SendNotification("ui_show_view_data", new UIViewVO("NavMap", "LayerUI", mediator.view.hotel.longitude + "," + mediator.view.hotel.latitude));
                    }

                }
                break;
            //进入界面事件
            case "view_enter_event":
                {
                    // The body is expected to be a Hotel. SetData stores whatever the cast gives,
                    // and the 4D and map cases read that stored hotel later.
                    mediator.view.SetData(notification.Body);
                }
                break;
            case "HouseDetails":
                {
                    // The body is ignored; this only opens the MyPlan view.
                    SendNotification("ui_show_view", "MyPlan");
                }
                break;
        }
    }

}
