/*
 * Creates one AppProxy named "AppProxy" and registers it with the facade, then logs completion.
 * Commands in this set that look up AppProxy.NAME through the facade depend on this registration
 * having run first.
 */
using UnityEngine;

using PureMVC.Patterns;
using PureMVC.Interfaces;
using RALNOZA.Core.Manager;
using RALNOZA.Core.Manager.Resource;



/// <summary>
/// 模型准备命令
///  Registering Proxies or Commands.
/// </summary>

public class ModelPrepCommand : SimpleCommand
{
    #region 常量
    public new const string NAME = "ModelPrepCommand";
    #endregion

    #region 方法
    public ModelPrepCommand()
    {
    }

    public override void Execute( INotification notification )
    {
        // The proxy is registered under the literal "AppProxy", so lookups by AppProxy.NAME only
        // find it if that constant holds the same string.
        AppProxy proxy = new AppProxy("AppProxy");
        Facade.RegisterProxy(proxy);
        DebugConsole.Log("ModelPrepCommand completed！");
        return;
    }

    #endregion
}
