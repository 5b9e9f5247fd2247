/*
 * A house tool-bar Proxy that only calls the base constructor with a name and optional data. The
 * NAME parameter defaults to an empty string, not to the constant.
 */
using UnityEngine; 
using PureMVC.Patterns;
using PureMVC.Interfaces;
using RALNOZA.Core.Manager; 
using Newtonsoft.Json;
using FENVALIX.House;

/// <summary>
/// 样板间工具条Proxy
/// </summary>
public class HouseToolProxy : Proxy
{
    public const string NAME = "HouseToolProxy";
    public HouseToolProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }
}
