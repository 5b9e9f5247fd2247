/*
 * Passes its arguments straight to Proxy. The default name is empty, not NAME.
 */
using PureMVC.Patterns;

public class AboutProxy : Proxy
{
    public new const string NAME = "AboutProxy";

    public AboutProxy(string NAME = "", object data = null)
        : base(NAME, data)
    {

    }
}
