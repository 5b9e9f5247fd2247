/*
 * PureMVC proxy holding only a name constant and the base constructor.
 */
using PureMVC.Patterns;

public class PaySuccesDownloadProxy : Proxy
{
	public new const string NAME = "PaySuccesDownloadProxy";

	public PaySuccesDownloadProxy( string NAME = "", object data = null ) : base( NAME, data ) { }
}
