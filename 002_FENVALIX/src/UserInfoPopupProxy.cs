/*
 * A proxy with no behavior of its own; its NAME parameter, not the constant, is what the base
 * constructor receives.
 */
using UnityEngine;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
public class UserInfoPopupProxy : Proxy
{
    public const string NAME = "UserInfoPopupProxy";
    public UserInfoPopupProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }
}
