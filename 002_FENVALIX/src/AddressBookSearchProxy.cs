/*
 * Empty PureMVC proxy that only passes its name and data to the base class.
 */
using PureMVC.Patterns;

public class AddressBookSearchProxy : Proxy
{
	public new const string NAME = "AddressBookSearchProxy";

    public AddressBookSearchProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }
}
