/*
 * Passes a name and optional data to the PureMVC Proxy base unchanged.
 */
using PureMVC.Patterns;

public class LoadingProxy : Proxy
{
    public new const string NAME = "LoadingProxy";
    public LoadingProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }
}
