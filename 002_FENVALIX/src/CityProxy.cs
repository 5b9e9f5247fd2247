/*
 * Proxy registered under CityProxy's name; it adds nothing to the base Proxy besides that name
 * constant.
 */
using UnityEngine;
using RALNOZA.Core.Manager;
using PureMVC.Patterns;
using PureMVC.Interfaces;
/// <summary>
/// FileName: CityProxy.cs
/// </summary>
public class CityProxy : Proxy
{

    public new const string NAME = "CityProxy";

    public CityProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }
}
