/*
 * PureMVC proxy holding only a name constant and the base constructor.
 */
using PureMVC.Patterns;

public class PaySetPasswordProxy : Proxy
{
	public new const string NAME = "PaySetPasswordProxy";

	public PaySetPasswordProxy( string NAME = "", object data = null ) : base( NAME, data ) { }
}
