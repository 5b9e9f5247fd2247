/*
 * On a code-0 login password change reply, sends a null-body notification to the
 * accounts-and-security command, with a success type built from the prefix and the API path; other
 * outcomes send nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using RALNOZA.Core.Manager;
public class AnalysisChangeloginpasswordCommand : SimpleCommand
{
    public AnalysisChangeloginpasswordCommand() : base()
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

            SendNotification(AccountsAndSecurityCommand.NAME, null, "net_api_succeeduser/info/v1/mobile/pwd/change");    //登录密码修改
        }
    }
}
