/*
 * Binds the framework's own notification names to their command types: the flow and message
 * managers, the run sequence, the update and first-screen views, parse errors and an IM handler.
 * StartUpCommand runs this before RunCommand, which needs FlowManager, add_update_view and
 * add_first_view already bound.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnityEngine;
using RALNOZA.Manager.Flow;
using RALNOZA.Core.Manager;

//用于执行特定命令
public class RegisterCommand : SimpleCommand
{
    public RegisterCommand() : base() { }

    public override void Execute( INotification notification )
    {
        Facade.RegisterCommand( "FlowManager", typeof( QCFlowManager ) );
        // RUN is the same key that RunCommand later sends to FlowManager.
        Facade.RegisterCommand( RunCommand.RUN, typeof( RunCommand ) );
        Facade.RegisterCommand( "MessageManager", typeof( QCMessageManager ) );
        Facade.RegisterCommand( "add_update_view", typeof( UpdateViewCommand ) );
        Facade.RegisterCommand( "add_first_view", typeof( ShowFirstSceneCommand ) );
        Facade.RegisterCommand( "parse_error_event", typeof( ErrorCommand ) );
        Facade.RegisterCommand("WyImHandle",typeof(WYIMCommand));
    }
}
