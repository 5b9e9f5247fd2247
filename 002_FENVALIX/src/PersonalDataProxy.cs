/*
 * PureMVC proxy holding only a name constant and the base constructor.
 */
using PureMVC.Patterns;

public class PersonalDataProxy : Proxy
{
	public new const string NAME = "PersonalDataProxy";

	public PersonalDataProxy( string NAME = "", object data = null ) : base( NAME, data ) { }
}
