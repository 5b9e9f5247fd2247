/*
 * Passes a name and optional data to the PureMVC Proxy base unchanged.
 */
using PureMVC.Patterns;

public class IsLogOutPoPProxy : Proxy
{
    public new const string NAME = "IsLogOutPoPProxy";
    public IsLogOutPoPProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }
}
