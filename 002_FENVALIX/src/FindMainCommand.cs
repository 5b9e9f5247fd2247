/*
 * Holds lazily resolved references to FindMainMediator, AppProxy and FindMainProxy for find-page
 * notifications, and returns early unless the mediator and AppProxy are both registered.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using UnityEngine;

public class FindMainCommand : SimpleCommand
{
    public new const string NAME = "FindMainCommand";

    private FindMainMediator _mediator;
    private AppProxy _proxy;
    private FindMainProxy _findProxy;

    public FindMainCommand()
    {

    }

    public override void Execute(INotification notification)
    {
  
        if (mediator == null)
            return;

        if (proxy == null)
            return;

        switch (notification.Type)
        {

        }
    }

    public FindMainMediator mediator
    {
        get
        {
            // Only a non-null result is kept, so a lookup that finds nothing is retried on the
            // next access instead of being cached.
            if (_mediator == null)
            {
                _mediator = Facade.RetrieveMediator(FindMainMediator.NAME) as FindMainMediator;
            }
            return _mediator;
        }
    }

    public AppProxy proxy
    {
        get
        {
            if (_proxy == null)
            {
                _proxy = Facade.RetrieveProxy(AppProxy.NAME) as AppProxy;
            }
            return _proxy;
        }
    }

    public FindMainProxy findProxy
    {
        get
        {
            if (_findProxy == null)
            {
                _findProxy = Facade.RetrieveProxy(FindMainProxy.NAME) as FindMainProxy;
            }
            return _findProxy;
        }
    }
}
