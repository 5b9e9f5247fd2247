/*
 * Looks up StartMediator and AppProxy through the facade and caches them in lazy properties.
 * Execute returns once both lookups are done, with no other effect.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartCommand : SimpleCommand
{
    #region 常量
    public new const string NAME = "StartCommand";
    #endregion

    #region 属性
    //视图
    private StartMediator _mediator;
    private AppProxy _proxy;

    /// <summary>
    /// The cache only fills on a successful cast; a null result is fetched again on the next
    /// access.
    /// </summary>
    public StartMediator mediator { get { return _mediator ?? (_mediator = Facade.RetrieveMediator(StartMediator.NAME) as StartMediator); } }
    public AppProxy proxy { get { return _proxy ?? (_proxy = Facade.RetrieveProxy(AppProxy.NAME) as AppProxy); } }
    #endregion

    #region 方法
    public override void Execute(INotification notification)
    {
        if (mediator == null) { return; }
        if (proxy == null) { return; }
    }
    #endregion
}
