/*
 * Shows GlobalPrompt on LayerTop, then either QCLogin or StartGuide depending on a stored flag,
 * and finally notifies FlowManager with runcommand_run, the value of RunCommand.RUN.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

/// <summary>
/// 显示首屏
/// </summary>
public class ShowFirstSceneCommand : SimpleCommand
{
    public ShowFirstSceneCommand()
        : base()
    {
    }

    public override void Execute( INotification notification)
    {
        SendNotification( "ui_show_view", "GlobalPrompt", "LayerTop" );
        if (PlayerPrefsManager.GetBoolean("qc_startup_guide"))
        {
            SendNotification("ui_show_view", "QCLogin");
        }
        else
        {
            SendNotification("ui_show_view", "StartGuide");
            // Setting the flag only after showing the guide means later runs read true and open
            // QCLogin instead.
            PlayerPrefsManager.SetBoolean("qc_startup_guide", true);
        }
        SendNotification( "FlowManager", "runcommand_run" );
    }

}
