/*
 * Routes a successful phone-bind reply to one of two commands, chosen by the notification type.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using UnityEngine;
using RALNOZA.Core.Manager;
public class AnalysisBindtelCommand : SimpleCommand
{
    public AnalysisBindtelCommand() : base()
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

            // The two checks are independent, and both branches send the same type string with a
            // null body; a type that matches neither, or a non-zero code, sends nothing.
            if (notification.Type == "bindtel")  //绑定手机号
            {
                SendNotification(BindTelAuthenticationCommand.NAME, null, "net_api_succeeduser/info/v1/mobile/bind");  //绑定手机号
            }
            if (notification.Type == "NOBINDTEL")  //绑定手机号
            {
                SendNotification(PayBindPhoneCommand.NAME, null, "net_api_succeeduser/info/v1/mobile/bind");  //绑定手机号
            }

        }
    }
}
