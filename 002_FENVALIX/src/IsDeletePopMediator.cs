/*
 * Handles the IsDeletePop popup's two buttons itself instead of passing them to a command. Both
 * answers send ui_remove_view for IsDeletePopPage on LayerPopup, and the OK answer then sends
 * HouseTypeCollectionCommand with type DELETEHOTEL. Because PureMVC delivers notifications
 * synchronously, that command runs after the popup removal has been handled. The view property
 * casts with as.
 */
using UnityEngine;
using PureMVC.Interfaces;
using System.Collections.Generic;
using PureMVC.Patterns;
using UnityEngine.UI;

public class IsDeletePopMediator : Mediator
{
    public new const string NAME = "IsDeletePopMediator";
    public const string ISDELETE_OKBTN_CLICK = "isdelete_okbtn_click";
    public const string ISDELETE_NOBTN_CLICK = "isdelete_nobtn_click";
    public IsDeletePopMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            ISDELETE_OKBTN_CLICK,
            ISDELETE_NOBTN_CLICK
        };
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case ISDELETE_OKBTN_CLICK:
                SendNotification("ui_remove_view", IsDeletePopPage.NAME, "LayerPopup");
                SendNotification("HouseTypeCollectionCommand", null, "DELETEHOTEL");
                break;
            case ISDELETE_NOBTN_CLICK:
                SendNotification("ui_remove_view", IsDeletePopPage.NAME, "LayerPopup");
                break;
        }
    }
    public IsDeletePopPage view
    {
        get
        {
            return ViewComponent as IsDeletePopPage;
        }
    }
}
