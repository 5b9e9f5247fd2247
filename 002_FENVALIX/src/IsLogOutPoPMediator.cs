/*
 * Handles the IsLogOutPoP popup's two buttons itself. NO only removes the popup from LayerPopup.
 * OK removes QCHomeModel from LayerContent and QCHouseTool from LayerBackground, destroys the
 * camera named Player, removes the popup, and only then sends LOGOUT to MySettingCommand. PureMVC
 * sends notifications synchronously, so MySettingCommand runs with those views already removed.
 */
using UnityEngine;
using PureMVC.Interfaces;
using System.Collections.Generic;
using PureMVC.Patterns;
using UnityEngine.UI;

public class IsLogOutPoPMediator : Mediator
{
    public new const string NAME = "IsLogOutPoPMediator";
    public const string ISLOGOUT_OKBTN_CLICK = "islogout_okbtn_click";
    public const string ISLOGOUT_NOBTN_CLICK = "islogout_nobtn_click";
    public IsLogOutPoPMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            ISLOGOUT_OKBTN_CLICK,
            ISLOGOUT_NOBTN_CLICK
        };
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            // Reordering these steps would let MySettingCommand handle LOGOUT while the home views
            // or the Player camera still exist.
            case ISLOGOUT_OKBTN_CLICK:
                SendNotification("ui_remove_view", "QCHomeModel", "LayerContent");
                SendNotification("ui_remove_view", "QCHouseTool", "LayerBackground");
                HouseCameraManager.instance.DestoryCamera("Player");
                SendNotification("ui_remove_view", IsLogOutPoPPage.NAME, "LayerPopup");
                SendNotification("MySettingCommand", null, "LOGOUT");
                break;
            case ISLOGOUT_NOBTN_CLICK:
                SendNotification("ui_remove_view", IsLogOutPoPPage.NAME, "LayerPopup");
                break;
        }
    }
    public IsLogOutPoPPage view
    {
        get
        {
            return ViewComponent as IsLogOutPoPPage;
        }
    }
}
