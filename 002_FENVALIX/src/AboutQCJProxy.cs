/*
 * Passes its arguments straight to Proxy. The default name is empty, not NAME.
 */
using PureMVC.Patterns;

public class AboutQCJProxy : Proxy
{
    public new const string NAME = "AboutQCJProxy";

    public AboutQCJProxy(string NAME = "", object data = null)
        : base(NAME, data)
    {

    }
}
