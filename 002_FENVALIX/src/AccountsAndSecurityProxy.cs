/*
 * Passes its arguments straight to Proxy. The default name is empty, not NAME.
 */
using PureMVC.Patterns;

public class AccountsAndSecurityProxy : Proxy
{
    public new const string NAME = "AccountsAndSecurityProxy";

    public AccountsAndSecurityProxy(string NAME = "", object data = null)
        : base(NAME, data)
    {

    }
}
