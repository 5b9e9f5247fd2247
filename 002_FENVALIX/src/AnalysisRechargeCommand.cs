/*
 * Parses a recharge reply and, on code 0, sends it to PayRechrageCommand. The notification type
 * picks the outgoing type: "ZFB" gives "RechargeZFB" and "WX" gives "RechargeWX".
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisRechargeCommand : SimpleCommand {

    public AnalysisRechargeCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;

        BackRechargeVO backDto=JsonHelper.DeSerialize<BackRechargeVO>(result.datas);

       
        // The code is checked inside each case, so a nonzero code, any other type or a null type
        // sends nothing. The reply is parsed in every case.
        switch (notification.Type)
        {
            case "ZFB" :
                if (result.code == 0)
                {
                     
                    QCFacade.instance.SendNotification ("PayRechrageCommand", backDto, "RechargeZFB");
                }
                break;
               
                case "WX" :
                if (result.code == 0)
                {
                    
                    QCFacade.instance.SendNotification("PayRechrageCommand", backDto, "RechargeWX");
                }
                break;

        }
        
       
    }
}
