/*
 * Parses the order generation reply into PrepaymentVO and, on code 0, passes it to
 * PayOrderCommand.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisPrepaymentCommand : SimpleCommand {

    public AnalysisPrepaymentCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;

        // Parsing comes before the code check, so a failed reply is parsed but never forwarded.
        PrepaymentVO backDto=JsonHelper.DeSerialize<PrepaymentVO>(result.datas);

        if (result.code == 0)
        {
            QCFacade.instance.SendNotification("PayOrderCommand", backDto, "net_api_succeedasset/exchange/v1/order/generate");
        }
       
    }
}
