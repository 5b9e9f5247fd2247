/*
 * Holds an Execute override with an empty body, so running this command changes no state.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using RALNOZA.Core.Manager;

/// <summary>
/// 管理器配置命令
/// </summary> 
public class ManagerConfigCommand : SimpleCommand
{
    #region 方法
    public override void Execute(INotification notification)
    {
   
    }
    #endregion
}
