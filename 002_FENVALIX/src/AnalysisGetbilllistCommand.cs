using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
/// <summary>
/// Adds the page to the stored bill list on success. With a totalCount of zero the earlier list is kept and
/// no success message is sent.
/// </summary>
public class AnalysisGetbilllistCommand : SimpleCommand {

    public AnalysisGetbilllistCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
        if (result.code == 0)
        {
            BackBillListVO backDto=JsonHelper.DeSerialize<BackBillListVO>(result.datas); 
            if(backDto==null)
                return;
            if (backDto.totalCount > 0)
            {
                MyAssetsProxy tmpHousehold=(MyAssetsProxy)Facade.RetrieveProxy("MyAssetsProxy");
                tmpHousehold.SaveMoreBillVO(backDto);
                QCMessageManager.instance.Dispatch("net_api_succeedasset/account/v1/balance/bill/list", null);
            }
            else
            {
                return;
            }
        }
       
    }
}
