/*
 * Empty PureMVC proxy that only passes its name and data to the base class.
 */
using PureMVC.Patterns;

public class BindTelAuthenticationProxy : Proxy
{
	new public const string NAME = "BindTelAuthenticationProxy";

	public BindTelAuthenticationProxy (string NAME = "", object data = null):base(NAME, data)
	{
	}
}
