/*
 * Empty named proxy. The NAME parameter shadows the constant and defaults to an empty name.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class PayFindPasswordProxy : Proxy
{
    public new const string NAME = "PayFindPasswordProxy";

    public PayFindPasswordProxy(string NAME = "", object data = null)
        : base(NAME , data)
    {

    }
}
