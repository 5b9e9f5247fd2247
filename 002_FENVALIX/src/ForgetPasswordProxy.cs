/*
 * A proxy with no state or methods beyond the base Proxy class.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class ForgetPasswordProxy : Proxy
{
    public new const string NAME = "ForgetPasswordProxy";
    public ForgetPasswordProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }
}
