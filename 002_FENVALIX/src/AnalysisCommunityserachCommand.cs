/*
 * Parses a village search reply without checking the code, and dispatches the parsed result
 * through the message manager under the search success name; a null body or a null parse
 * dispatches nothing.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using UnityEngine;
using RALNOZA.Core.Manager;
public class AnalysisCommunityserachCommand : SimpleCommand
{
    public AnalysisCommunityserachCommand() : base()
    {

    }
    public override void Execute(INotification notification)
    {
        QCResultVO datas = notification.Body as QCResultVO;
        if (datas == null)
        {
            return;
        }
        DebugConsole.Log(datas.datas);
        BackCommunitySelectListVO retdata = JsonHelper.DeSerialize<BackCommunitySelectListVO>(datas.datas);
        if (retdata != null)
        {
            // villageList may be null, so its count is logged only when it is present.
            if (retdata.villageList != null)
                DebugConsole.Log(retdata.villageList.Count);
            QCMessageManager.instance.Dispatch("net_api_succeedresource/village/v1/search", retdata);  //小区搜索
        }

    }
}
