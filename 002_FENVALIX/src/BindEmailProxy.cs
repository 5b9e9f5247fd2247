/*
 * Named proxy for the email-binding screen; it adds no behaviour to Proxy.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

public class BindEmailProxy : Proxy
{
	public new const string NAME = "BindEmailProxy";

	public BindEmailProxy(string NAME = "", System.Object data = null) : base(NAME, data)
	{
	}
}
