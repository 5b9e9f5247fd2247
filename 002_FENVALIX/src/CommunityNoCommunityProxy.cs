/*
 * A named PureMVC proxy whose constructor only passes name and data to its base.
 */
using PureMVC.Patterns;
using UnityEngine;

public class CommunityNoCommunityProxy : Proxy
{
    public new const string NAME = "CommunityNoCommunityProxy";

    public CommunityNoCommunityProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }
}
