/*
 * Handles a successful email registration reply. The returned login data is parsed and stored on
 * the AppProxy, then forwarded to QCEmailRegistCommand, and automatic login is turned on. Any
 * other outcome leaves state untouched.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisGet_emailregistCommand : SimpleCommand {

    public AnalysisGet_emailregistCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
        if (result.code == 0)
        {
            BackLoginVO backDto=JsonHelper.DeSerialize<BackLoginVO>(result.datas); 
            if(backDto==null)
                return;
            AppProxy appProxy=Facade.RetrieveProxy("AppProxy") as AppProxy;
            // The proxy field is overwritten before the notification, so anything reading
            // backLoginVO while handling it already sees the new data.
            appProxy.backLoginVO=backDto;
            QCFacade.instance.SendNotification("QCEmailRegistCommand", backDto, "net_successuser/register/v1/email/register");
            PlayerPrefsManager.SetBoolean("qc_automatic_login", true);
        }
       
    }
}
