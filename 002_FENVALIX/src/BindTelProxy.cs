/*
 * Named proxy for the phone-binding screen; it adds no behaviour to Proxy.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class BindTelProxy : Proxy
{
	public new const string NAME = "BindTelProxy";

	public BindTelProxy(string NAME = "", System.Object data = null) : base(NAME, data)
	{
	}
}
