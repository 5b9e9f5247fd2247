/*
 * On a code 0 pre-pay info reply, forwards the reply data to PayOrderCommand as a string.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisOrderidCommand : SimpleCommand {

    public AnalysisOrderidCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
        if (result.code == 0)
        {
			// The datas value is converted with ToString rather than parsed, so the receiver gets
			// the text form of whatever it holds.
			QCFacade.instance.SendNotification ("PayOrderCommand", result.datas.ToString (), "net_api_succeedbuild/user/v1/order/pay/pre/info/get");
        }
       
    }
}
