/*
 * Branches on the notification Type against the three IMNotificationType names: login, open chat
 * room and logout. None of the cases contains a statement, so Execute changes nothing. The proxy
 * property looks up AppProxy once and caches it.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using System;
using RALNOZA.Core.Manager;

/// <summary>
/// 网易云信Command
/// </summary>
public class WYIMCommand : SimpleCommand
{
    // 注册WYIMCommand时指定的唯一标识名
    public new const string Name = "WyImHandle";
    private AppProxy _proxy;
    public new AppProxy proxy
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
        switch (notification.Type)
        {
            case IMNotificationType.IM_LOGIN:
                
                break;
            case IMNotificationType.IM_OPENCHATROOM:
               
                break;
            case IMNotificationType.IM_LOGINEXIT:
            
                break;
        }
    }
}
