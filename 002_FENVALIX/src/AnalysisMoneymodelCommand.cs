/*
 * Loads the money model list into the shared BackMoneyModelVO instance and, on code 0, passes that
 * instance to PayRechrageCommand.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisMoneymodelCommand : SimpleCommand {

    public AnalysisMoneymodelCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
        // The shared list is replaced before the code check, so a failed reply still overwrites
        // it, possibly with null.
        BackMoneyModelVO.Instance().list = JsonHelper.DeSerialize<List<MoneyModelData>>(result.datas);
        if (result.code == 0)
        {
            QCFacade.instance.SendNotification ("PayRechrageCommand", BackMoneyModelVO.Instance(),"MoneyModel");
        }
    }
}
