/*
 * Handles the house path reply. On code 0 with parsed data, it asks QCResourceManager for the
 * house JSON at the path that ToolHelp.GetTextruePath derives from houseFileUrl. It does this in
 * the TEST, DEVELOPMENT and PRODUCTION environments.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager.Resource;
public class AnalysisHousegetCommand : SimpleCommand {

    public AnalysisHousegetCommand():base(){

    }

    public override void Execute (INotification notification)
    {
        QCResultVO result=(QCResultVO)notification.Body;
        if (result == null)
            return;
        if (result.code == 0)
        {
            HousePathVO backDto=JsonHelper.DeSerialize<HousePathVO>(result.datas); 
            if(backDto==null)
                return;

            // Both branches make the same request, so the environment check only matters for an
            // environment outside these three, where no file is requested.
            if (QCConfig.currentEnvironment == QCDefaults.ENVIRONMENT_TYPE.TEST || QCConfig.currentEnvironment == QCDefaults.ENVIRONMENT_TYPE.DEVELOPMENT)
            {
                TMonoSingleton<QCResourceManager>.Instance.GetJson(ToolHelp.GetTextruePath(backDto.houseFileUrl));
            }
            else if (QCConfig.currentEnvironment == QCDefaults.ENVIRONMENT_TYPE.PRODUCTION)
            {
                TMonoSingleton<QCResourceManager>.Instance.GetJson(ToolHelp.GetTextruePath(backDto.houseFileUrl));
            }

        }
       
    }
}
