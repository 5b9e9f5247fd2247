/*
 * Registers three events under the RUN key in QCFlowManager: update check, first screen, then the
 * navigation view on Layernagation. It then notifies FlowManager with RUN as the body so the flow
 * manager acts on them.
 */
using UnityEngine;

using PureMVC.Interfaces;
using PureMVC.Patterns;

using RALNOZA.Manager.Flow;
using RALNOZA.Event;


public class RunCommand : SimpleCommand
{
    public const string RUN = "runcommand_run";

    public RunCommand() : base() { }

    public override void Execute( INotification notification )
    {
        QCFlowManager.AddEvent( RUN, new QCEvent( "add_update_view", null, string.Empty ) );//检查更新
        QCFlowManager.AddEvent( RUN, new QCEvent( "add_first_view", null, string.Empty ) );//展示启动图
        QCFlowManager.AddEvent( RUN, new QCEvent( "ui_show_view", "Nagation", "Layernagation" ) );

        SendNotification( "FlowManager", RUN );
    }
}
