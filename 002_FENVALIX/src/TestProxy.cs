/*
 * Empty PureMVC proxy that holds whatever name and data it is given.
 */
using PureMVC.Patterns;

public class TestProxy : Proxy {
	public const string NAME = "TestProxy";

	public TestProxy(string NAME = "", object data = null): base(NAME, data) {}
}
