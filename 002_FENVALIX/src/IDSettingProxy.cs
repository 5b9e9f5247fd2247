/*
 * An empty PureMVC proxy whose constructor hands the caller's name and data straight to the base.
 */
using System;
using PureMVC.Patterns;


public class IDSettingProxy : Proxy
{

    // Proxy的名称
    public const string NAME = "IDSettingProxy";

    /// <summary>
    /// 构造方法。
    /// </summary>
    public IDSettingProxy(string NAME = "", System.Object data = null)
        : base(NAME, data)
    {

    }

}
