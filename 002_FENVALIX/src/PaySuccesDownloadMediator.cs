/*
 * Mediator for the download screen. It lists no notification interests, so PureMVC routes nothing
 * to HandleNotification, whose switch has no cases.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;

public class PaySuccesDownloadMediator : PureMVC.Patterns.Mediator
{
    public new const string NAME = "PaySuccesDownloadMediator";
    public PaySuccesDownloadMediator(string mediatorName = null, object viewComponent = null) : base(mediatorName, viewComponent) { }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>
        {

        };
    }

    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {

        }
    }

    //获取View组件
    public PaySuccesDownloadPage view
    {
        // Returns the view component as a PaySuccesDownloadPage, or null if it is another type.
        get { return ViewComponent as PaySuccesDownloadPage; }
    }
}
