/*
 * Handles a successful mobile password recovery reply. The login data is parsed and stored on the
 * AppProxy, TelFixPasswordCommand is notified, and automatic login is turned on. A null body, a
 * nonzero code or a failed parse stops with nothing changed.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisGet_telfindloginpasswordCommand : SimpleCommand {

    public AnalysisGet_telfindloginpasswordCommand():base(){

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
            appProxy.backLoginVO=backDto;
            // No body is sent with this notification, so in this code the login data reaches
            // others only through the AppProxy field set just above.
            QCFacade.instance.SendNotification("TelFixPasswordCommand", null, "net_successuser/login/v1/mobile/pwd/found");
            PlayerPrefsManager.SetBoolean("qc_automatic_login", true);
        }
       
    }
}
