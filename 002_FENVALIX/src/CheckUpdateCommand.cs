/*
 * Command for the update-check page, built on the same pattern as the other page commands, with
 * the mediator and AppProxy looked up from the facade and cached.
 */
using UnityEngine;
using RALNOZA.Core.Manager;
using PureMVC.Patterns;
using PureMVC.Interfaces;

/// <summary>
/// FileName: CheckUpdateCommand.cs
/// </summary>
public class CheckUpdateCommand : SimpleCommand
{

    public new const string NAME = "CheckUpdateCommand";
	//快捷链接
    private CheckUpdateMediator _mediator;
    /// <summary>
    /// Looked up from the facade on first access and cached once found.
    /// </summary>
    public CheckUpdateMediator mediator
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(CheckUpdateMediator.NAME) as CheckUpdateMediator;
            }
            return _mediator;
        }
    }

    private AppProxy _proxy;
    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
            {
                _proxy = Facade.RetrieveProxy("AppProxy") as AppProxy;
            }
            return _proxy;
        }
    }


    public override void Execute(INotification notification)
    {
        if (this.mediator == null) { return; }
        if (this.proxy == null) { return; }
        // The switch has no cases, so once both lookups succeed nothing happens for any
        // notification type.
        switch (notification.Type)
        {
		  
        }
    }


}
