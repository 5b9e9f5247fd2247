/*
 * An empty PureMVC proxy; its name is whatever the caller passes, because the constructor
 * parameter hides the NAME constant.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class MyCollectionProxy : Proxy
{
    public new const string NAME = "MyCollectionProxy";

    public MyCollectionProxy(string NAME = "", object data = null) : base(NAME, data)
	{
    }
}
