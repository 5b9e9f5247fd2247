/*
 * Reports a successful payment to PayOrderCommand. The notification type picks the outcome type:
 * "upload" gives "PaySuccess" and "download" gives "PaySuccessdownload". Both send no body.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisPayokCommand : SimpleCommand {

    public AnalysisPayokCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
        // Any other type, a null type or a nonzero code sends nothing.
        switch (notification.Type)
        {
            case "upload":
                if (result.code == 0)
                {
                    QCFacade.instance.SendNotification("PayOrderCommand", null, "PaySuccess");
                }
                break;
            case "download":
                if (result.code == 0)
                {
                    QCFacade.instance.SendNotification("PayOrderCommand", null, "PaySuccessdownload");
                }
                break;
            
        }
      
    }
}
