/*
 * Empty PureMVC proxy that holds whatever name and data it is given.
 */
using PureMVC.Patterns;

public class SystemSettingProxy : Proxy {
	public const string NAME = "SystemSettingProxy";

	public SystemSettingProxy(string NAME = "", object data = null): base(NAME, data) {}
}
