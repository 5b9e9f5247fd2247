/*
 * Registers under the name "MyProxy" and holds no data or behavior of its own.
 */
using UnityEngine;
using PureMVC.Patterns;

public class MyProxy : Proxy
{
	public new const string NAME = "MyProxy";

    public MyProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }
}
