/*
 * A named PureMVC proxy whose constructor only hands name and data to its base.
 */
using PureMVC.Patterns;
using UnityEngine;

public class CommunityInfoProxy : Proxy
{
    public new const string NAME = "CommunityInfoProxy";

    public CommunityInfoProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }
}
