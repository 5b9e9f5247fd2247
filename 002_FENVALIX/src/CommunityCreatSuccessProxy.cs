/*
 * Named proxy for the community-created screen; it adds nothing to the base Proxy.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Newtonsoft.Json;

public class CommunityCreatSuccessProxy : Proxy
{
    public new const string NAME = "CommunityCreatSuccessProxy";

    public CommunityCreatSuccessProxy(string NAME = "", object data = null):base(NAME, data)
    {
    }

}
