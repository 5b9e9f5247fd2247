/*
 * Empty PureMVC proxy whose name comes from the constructor argument.
 */
using PureMVC.Patterns;

public class LoginProxy : Proxy
{
    public new const string NAME = "LoginProxy";

    public LoginProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }
}
