/*
 * Handles the reply for one shared message's details. On code 0 the data is parsed into
 * Back4DMessageDetailsVO and passed to QC4DMessageDetailsCommand. On code -9 the MainMessage view
 * opens with a deletion prompt. A null body, a failed parse or any other code does nothing.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisGet_4dmessagedetailsCommand : SimpleCommand {

    public AnalysisGet_4dmessagedetailsCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
        if (result.code == 0)
        {
            Back4DMessageDetailsVO backDto=JsonHelper.DeSerialize<Back4DMessageDetailsVO>(result.datas); 
            if(backDto==null)
                return;
            QCFacade.instance.SendNotification("QC4DMessageDetailsCommand", backDto, "net_successbuild/shareRecord/v1/msg/getById");
        }
        else if(result.code==-9){
            // The view is shown before the prompt is raised, so the prompt about the deleted
            // message appears over the MainMessage view.
            QCFacade.instance.SendNotification("ui_show_view", "MainMessage");
            QCFacade.instance.SendNotification("GlobalPromptMediator","此消息已删除，无法查看");
        }
       
    }
}
