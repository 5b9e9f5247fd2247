/*
 * Passes a name and optional data to the PureMVC Proxy base unchanged.
 */
using PureMVC.Patterns;

public class IsChangeHomePopProxy : Proxy
{
    public new const string NAME = "IsChangeHomePopProxy";
    public IsChangeHomePopProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }
}
