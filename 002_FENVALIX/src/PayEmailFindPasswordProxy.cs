/*
 * Empty named proxy. The constructor's NAME parameter shadows the constant, so base receives the
 * caller's name, which is empty by default.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class PayEmailFindPasswordProxy : Proxy
{
    public new const string NAME = "PayEmailFindPasswordProxy";

    public PayEmailFindPasswordProxy(string NAME = "", object data = null)
        : base(NAME , data)
    {

    }
}
