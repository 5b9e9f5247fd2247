/*
 * Handles a successful email password recovery reply. The login data is parsed, stored on the
 * AppProxy and sent to EmailFixPasswordCommand, and automatic login is turned on. A null body, a
 * nonzero code or a failed parse stops early with nothing changed.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisGet_emailfindloginpasswordCommand : SimpleCommand {

    public AnalysisGet_emailfindloginpasswordCommand():base(){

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
            QCFacade.instance.SendNotification("EmailFixPasswordCommand", backDto, "net_successuser/login/v1/email/pwd/found");
            // The automatic login flag is written only on this path, after the proxy holds the new
            // login data and the notification has gone out.
            PlayerPrefsManager.SetBoolean("qc_automatic_login", true);
        }
       
    }
}
