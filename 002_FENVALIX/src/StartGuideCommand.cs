/*
 * Reacts to StartGuideMediator's enter and skip notifications by sending UI_SHOW_VIEW for
 * "QCLogin". Both cases have the same effect. It does nothing if the StartGuideMediator or
 * AppProxy lookup fails, so both must already be registered.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;

/// <summary>
/// 指导页命令
/// </summary>
public class StartGuideCommand : SimpleCommand
{
    #region 常量
    public new const string NAME = "StartGuideCommand";
    #endregion

    #region 属性
    //视图
    private StartGuideMediator _mediator;
    private AppProxy _proxy;

    public StartGuideMediator mediator { get { return _mediator ?? (_mediator = Facade.RetrieveMediator(StartGuideMediator.NAME) as StartGuideMediator); } }
    public AppProxy proxy { get { return _proxy ?? (_proxy = Facade.RetrieveProxy(AppProxy.NAME) as AppProxy); } }
    #endregion

    #region 方法
    public override void Execute(INotification notification)
    {
        if (mediator == null) { return; }
        if (proxy == null) { return; }
        // Branches on Type, not Name; the mediator sends this command's NAME with the click
        // constant as the type. Any other type is ignored.
        switch (notification.Type)
        {
            case StartGuideMediator.ENTER_CLICK:
                SendNotification(UIMediator.UI_SHOW_VIEW, "QCLogin");
                break;
            case StartGuideMediator.JUMP_CLICK:
                SendNotification(UIMediator.UI_SHOW_VIEW, "QCLogin");
                break;
        }
    }
    #endregion
}
