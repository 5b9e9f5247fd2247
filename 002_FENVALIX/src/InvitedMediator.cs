/*
 * Forwards the invite popup's two click names to InvitedCommand. Each listed name reaches
 * HandleNotification and is re-sent as a notification named InvitedCommand.NAME, with the click
 * constant as its type, which is the value InvitedCommand's switch reads. The view property casts
 * with as and gives null if the component is not an InvitedPage.
 */
using UnityEngine;
using PureMVC.Interfaces;
using System.Collections.Generic;
using PureMVC.Patterns;
using UnityEngine.UI;

public class InvitedMediator : Mediator
{
    public new const string NAME = "InvitedMediator";
    public const string CANCLE_CLICK = "InvitedMediatorcancle_click";
    public const string INVITED_CLICK = "InvitedMediatorinvited_click";
    public InvitedMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent)
    {
    }
    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {
            CANCLE_CLICK,
            INVITED_CLICK
        };
    }
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case CANCLE_CLICK:
                SendNotification(InvitedCommand.NAME, null, CANCLE_CLICK);
                break;
            case INVITED_CLICK:
                SendNotification(InvitedCommand.NAME, null, INVITED_CLICK);
                break;
            default:
                break;
        }
    }
    public InvitedPage view
    {
        get
        {
            return ViewComponent as InvitedPage;
        }
    }
}
