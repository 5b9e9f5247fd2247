using PureMVC.Patterns;
using PureMVC.Interfaces;


using RALNOZA.Core.Manager;
using RALNOZA.Core.Main;
using RALNOZA.Core.Manager.Resource;
using RALNOZA.Manager.Server;
using UnityEngine;

/// <summary>
/// 服务器配置命令
/// </summary>
public class AppConfigCommand : SimpleCommand
{
    #region 方法
    public override void Execute(INotification notification)
    {
        QCConfig.appName = "homehood-build";
        QCConfig.version = "1.1.1";
#if EN_US
        QCConfig.language = QCDefaults.Language.EN_US;
#else
        QCConfig.language = QCDefaults.Language.ZH_CN;
#endif
        QCConfig.currentEnvironment = QCDefaults.ENVIRONMENT_TYPE.PRODUCTION;
        QCConfig.orientation = QCDefaults.OrientationType.Portrait;
        DebugConsole.openDebug = false;
        DataBaseTool.filepath = "qchome.sqlite";
    }
    #endregion
}
