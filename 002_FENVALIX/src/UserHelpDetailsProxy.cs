/*
 * A PureMVC proxy with no members of its own; its NAME parameter, not the constant, is what the
 * base constructor receives.
 */
using UnityEngine;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;

public class UserHelpDetailsProxy : Proxy
{
    public const string NAME = "UserHelpDetailsProxy";
    public UserHelpDetailsProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }
}
