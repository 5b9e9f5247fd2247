/*
 * An empty PureMVC proxy; the constructor forwards its NAME parameter and data to the base.
 */
using UnityEngine;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
public class UserHelpProxy : Proxy
{
    public const string NAME = "UserHelpProxy";
    public UserHelpProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }
}
