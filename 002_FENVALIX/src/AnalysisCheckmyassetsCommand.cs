/*
 * On a code-0 balance reply, parses the balance once and sends the same object to both the
 * my-assets command and the recharge command, with the same success type for each.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using RALNOZA.Core.Manager;
public class AnalysisCheckmyassetsCommand : SimpleCommand
{
    public AnalysisCheckmyassetsCommand() : base()
    {

    }
    public override void Execute(INotification notification)
    {
        QCResultVO datas = notification.Body as QCResultVO;
        if (datas == null)
        {
            return;
        }
        if (datas.code == 0)
        {
            GetMyAssetsVO retdata = JsonHelper.DeSerialize<GetMyAssetsVO>(datas.datas);
            // A null parse sends neither notification.
            if (retdata == null)
            {
                return;
            }
            SendNotification(MyAssetsCommand.NAME, retdata, "net_api_succeedasset/account/v1/balance/get");  //获取最新余额

            SendNotification(PayRechrageCommand.NAME, retdata, "net_api_succeedasset/account/v1/balance/get");


        }
    }
}
