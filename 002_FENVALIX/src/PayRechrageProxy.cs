/*
 * PureMVC proxy holding only a name constant and the base constructor.
 */
using PureMVC.Patterns;

public class PayRechrageProxy : Proxy
{
	public new const string NAME = "PayRechrageProxy";

	public PayRechrageProxy( string NAME = "", object data = null ) : base( NAME, data ) { }
}
