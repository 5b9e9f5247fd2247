/*
 * Registers a PureMVC proxy that adds nothing to the base Proxy.
 */
using UnityEngine;
using PureMVC.Patterns;

public class QCHomeUIProxy : Proxy
{
    public new const string NAME = "QCHomeUIProxy";
	public QCHomeUIProxy(string NAME = "", object data = null) : base(NAME, data)
    {

	}
}
