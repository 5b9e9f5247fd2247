/*
 * Empty PureMVC proxy that holds whatever name and data it is given.
 */
using PureMVC.Patterns;

public class UpdateProxy : Proxy {
	public new const string NAME = "UpdateProxy";

	public UpdateProxy(string NAME = "", object data = null): base(NAME, data) {}
}
