/*
 * Wraps the GameObject passed as the notification body in a UIMediator named UIManager and
 * registers it. It then declares nine UI layers as mutex, coexist or unique, and sizes
 * LayerTrueScreen to the screen. It also installs the history back hook and shows the Debug view
 * on LayerDebug. StartUpCommand runs it before the register and run commands.
 */
using System.Collections.Generic;

using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnityEngine;
using UnityEngine.UI;

using RALNOZA.Manager.UI;

/// <summary>
/// 视图准备命令
/// </summary>
public class ViewPrepCommand : SimpleCommand
{
    public const string NAME = "ViewPrepCommand";

    public ViewPrepCommand()
        : base() { }

    public override void Execute( INotification notification )
    {
        // The as cast gives null when the body is not a GameObject, so no exception is raised
        // here.
        UIMediator mediator = new UIMediator( "UIManager", notification.Body as GameObject );
        Facade.RegisterMediator( mediator );

        //UI层级：互斥层、共存层、唯一层
        SendNotification( "ui_add_layer", UIType.LayerType.Mutex, "LayerBackground" );
        SendNotification( "ui_add_layer", UIType.LayerType.Mutex, "LayerContent" );
        SendNotification( "ui_add_layer", UIType.LayerType.Mutex, "LayerUI" );
        SendNotification( "ui_add_layer", UIType.LayerType.Mutex, "LayerTrueScreen" );
        SendNotification( "ui_add_layer", UIType.LayerType.Coexist, "LayerPopup" );
        SendNotification( "ui_add_layer", UIType.LayerType.Unique, "LayerTop" );
        SendNotification( "ui_add_layer", UIType.LayerType.Unique, "Layernagation" );
        SendNotification( "ui_add_layer", UIType.LayerType.Unique, "Layerupdate" );
        SendNotification( "ui_add_layer", UIType.LayerType.Unique, "LayerDebug" );

        // Only LayerTrueScreen receives an explicit size, taken in pixels from Screen, for example
        // 1080 by 1920 on such a screen.
        SendNotification( "ui_set_layer_size", new Vector2( Screen.width, Screen.height ), "LayerTrueScreen" );

        //历史记录特殊处理
        QCUIHistory.AddSpecialHandling = AddSpecialHandling;
        QCUIHistory.BackSpecialHandling = BackSpecialHandling;
        SendNotification( "ui_show_view", "Debug", "LayerDebug" );
        DebugConsole.Log( "ViewPrepCommand completed！" );
    }

    /// <summary>
    /// Going back from QCHomeUI to QCLogin returns the current page, so back stays on home. Every
    /// other pair returns the target unchanged. Both arguments must be non-null, since viewName is
    /// read from each.
    /// </summary>
    public UIViewVO BackSpecialHandling( UIViewVO currentPage, UIViewVO targetPage )
    {
        if (currentPage.viewName == "QCHomeUI" && targetPage.viewName == "QCLogin" )
        {
            return currentPage;
        }

        return targetPage;
    }

    public void AddSpecialHandling( UIViewVO page, System.Collections.Generic.List<UIViewVO> history )
    {
    }
}
