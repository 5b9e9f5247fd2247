/*
 * Empty PureMVC proxy that holds whatever name and data it is given.
 */
using PureMVC.Patterns;

public class TelFixPasswordProxy : Proxy {
	public const string NAME = "TelFixPasswordProxy";

	public TelFixPasswordProxy(string NAME = "", object data = null): base(NAME, data) {}
}
