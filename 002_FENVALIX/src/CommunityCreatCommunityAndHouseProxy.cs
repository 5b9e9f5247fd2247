/*
 * Named proxy for the community-and-house screen that holds no state beyond what the base Proxy
 * stores.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class CommunityCreatCommunityAndHouseProxy : Proxy
{
    public new const string NAME = "CommunityCreatCommunityAndHouseProxy";

    public CommunityCreatCommunityAndHouseProxy(string NAME = "", object data = null):base(NAME, data)
    {
    }

}
