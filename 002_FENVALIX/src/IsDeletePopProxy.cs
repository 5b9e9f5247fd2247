/*
 * Passes a name and optional data to the PureMVC Proxy base unchanged.
 */
using PureMVC.Patterns;

public class IsDeletePopProxy : Proxy
{
    public new const string NAME = "IsDeletePopProxy";
    public IsDeletePopProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }
}
