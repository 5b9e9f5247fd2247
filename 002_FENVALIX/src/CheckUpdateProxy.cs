/*
 * Proxy registered under CheckUpdateProxy's name; it adds nothing to the base Proxy besides that
 * name constant.
 */
using UnityEngine;
using RALNOZA.Core.Manager;
using PureMVC.Patterns;
using PureMVC.Interfaces;
/// <summary>
/// FileName: CheckUpdateProxy.cs
/// </summary>
public class CheckUpdateProxy : Proxy
{

    public new const string NAME = "CheckUpdateProxy";

    public CheckUpdateProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }
}
