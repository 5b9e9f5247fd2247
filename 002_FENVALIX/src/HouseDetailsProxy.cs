/*
 * A house-details Proxy that only calls the base constructor with a name and optional data. The
 * NAME parameter defaults to an empty string, not to the constant.
 */
using UnityEngine; 
using PureMVC.Patterns;
using PureMVC.Interfaces;
using RALNOZA.Core.Manager;
using Newtonsoft.Json;
using FENVALIX.House;

/// <summary>
/// 房源详情页Proxy
/// </summary>
public class HouseDetailsProxy : Proxy
{
    public const string NAME = "HouseDetailsProxy";
    public HouseDetailsProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }
}
