/*
 * Proxy that adds only its name constant to the base Proxy. The command reads the form's data from
 * the view and sends it through AppProxy, so nothing is stored here.
 */
using UnityEngine;
using RALNOZA.Core.Manager;
using PureMVC.Patterns;
using PureMVC.Interfaces;
/// <summary>
/// FileName: CommunityCreatCommunityProxy.cs
/// </summary>
public class CommunityCreatCommunityProxy : Proxy
{

    public new const string NAME = "CommunityCreatCommunityProxy";

    public CommunityCreatCommunityProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }
}
