/*
 * Parses a message list reply, tags it with the notification type, and gives the same object to
 * MainMessageCommand and SelectMessageCommand. It then reports net_api_succeed for the list
 * request path. The result code is not checked.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager;
public class AnalysisMainMessageCommand : SimpleCommand {

    public AnalysisMainMessageCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
        DebugConsole.Log(result);
        DebugConsole.Log(notification.Type);
       


        BackMainMessageVO backDto=JsonHelper.DeSerialize<BackMainMessageVO>(result.datas);
        // MsgType is set before either send, so both receivers see the type the request was issued
        // with. A null parse would throw here.
        backDto.MsgType= notification.Type;
        QCFacade.instance.SendNotification ("MainMessageCommand", backDto, "MainMessageMediatordatas_change");
        QCFacade.instance.SendNotification ("SelectMessageCommand", backDto, "SelectMessageMediatordata_change");
        QCFacade.instance.SendNotification("net_api_succeed", null, "build/shareRecord/v1/msg/list");

    }
}
