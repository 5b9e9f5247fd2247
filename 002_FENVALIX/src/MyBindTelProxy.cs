using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// Empty proxy for the phone page; it holds no data of its own.
/// </summary>
public class MyBindTelProxy : Proxy
{
    public new const string NAME = "MyBindTelProxy";

    public MyBindTelProxy(string NAME = "", object data = null) : base(NAME, data)
	{
    }
}
