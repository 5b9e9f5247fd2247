/*
 * An empty PureMVC proxy; its name is whatever the caller passes, because the constructor
 * parameter hides the NAME constant.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class MyBindEmailProxy : Proxy
{
    public new const string NAME = "MyBindEmailProxy";

    public MyBindEmailProxy(string NAME = "", object data = null) : base(NAME, data)
	{
    }
}
