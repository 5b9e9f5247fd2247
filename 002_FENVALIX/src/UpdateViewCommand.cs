/*
 * Shows the CheckUpdate view on Layerupdate; RunCommand's flow reaches it through the
 * add_update_view name.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

/// <summary>
/// 显示启动画面界面
/// </summary>
public class UpdateViewCommand : SimpleCommand
{
    public UpdateViewCommand()
        : base()
    {
    }

    public override void Execute( INotification notification )
    {
        SendNotification( "ui_show_view", "CheckUpdate", "Layerupdate" );
    }
}
