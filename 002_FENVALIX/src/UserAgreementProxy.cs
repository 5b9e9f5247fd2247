/*
 * Empty PureMVC proxy that holds whatever name and data it is given.
 */
using PureMVC.Patterns;

public class UserAgreementProxy : Proxy {
	public const string NAME = "UserAgreementProxy";

	public UserAgreementProxy(string NAME = "", object data = null): base(NAME, data) {}
}
