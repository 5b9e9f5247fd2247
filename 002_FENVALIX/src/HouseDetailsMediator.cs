/*
 * Relays the house-details page's raw notifications to HouseDetailsCommand, resending each one
 * under the command's name with the original name as the Type. Button clicks are resent with a
 * null body, while view_enter_event and HouseDetails keep their body. The view property gives the
 * command typed access to the HouseDetailsPage this mediator wraps.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 房源详情页Mediator
/// </summary>
public class HouseDetailsMediator : Mediator
{
    /// <summary>
    /// HouseDetailsCommand retrieves this mediator from the Facade by this name, so registration
    /// must use the same string.
    /// </summary>
    public const string NAME = "HouseDetailsMediator";
    //关闭按钮点击
    public const string HOUSEDETAILS_CLOSEBTN_CLICK = "housedetails_closebtn_click";
    //查看地图按钮点击
    public const string HOUSEDETAILS_NAVBTN_CLICK = "housedetails_navbtn_click";
    //进入4D按钮点击
    public const string HOUSEDETAILS_BTN_4D_CLICK = "housedetails_btn_4d_click";
    //收藏按钮点击
    public const string HOUSEDETAILS_COLLECTIONBTN_CLICK = "housedetails_collectionbtn_click";

    public HouseDetailsMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {

    }

    /// <summary>
    /// A name must appear both here and in HandleNotification. Anything left out of this list is
    /// never delivered to this mediator.
    /// </summary>
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            HOUSEDETAILS_CLOSEBTN_CLICK,
            HOUSEDETAILS_BTN_4D_CLICK,
            HOUSEDETAILS_COLLECTIONBTN_CLICK,
            HOUSEDETAILS_NAVBTN_CLICK,
            "HouseDetails",
            "view_enter_event"
        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case HOUSEDETAILS_CLOSEBTN_CLICK:
                // The body is dropped, which matches the page dispatching null for every button
                // click.
                SendNotification(HouseDetailsCommand.NAME, null, HOUSEDETAILS_CLOSEBTN_CLICK);
                break;
            case HOUSEDETAILS_BTN_4D_CLICK:
                SendNotification(HouseDetailsCommand.NAME, null, HOUSEDETAILS_BTN_4D_CLICK);
                break;
            case HOUSEDETAILS_COLLECTIONBTN_CLICK:
                SendNotification(HouseDetailsCommand.NAME, null, HOUSEDETAILS_COLLECTIONBTN_CLICK);
                break;
            case HOUSEDETAILS_NAVBTN_CLICK:
                SendNotification(HouseDetailsCommand.NAME, null, HOUSEDETAILS_NAVBTN_CLICK);
                break;
            //进入界面事件
            case "view_enter_event":
                // The body is passed through because the command gives it to
                // HouseDetailsPage.SetData.
                SendNotification(HouseDetailsCommand.NAME, notification.Body, "view_enter_event");
                break;
            case "HouseDetails":
                SendNotification(HouseDetailsCommand.NAME, notification.Body, "HouseDetails");
                break;
        }
    }

    /// <summary>
    /// Returns null when the view component is missing or is not a HouseDetailsPage.
    /// </summary>
    public HouseDetailsPage view
    {
        get
        {
            return ViewComponent as HouseDetailsPage;
        }
    }
}
