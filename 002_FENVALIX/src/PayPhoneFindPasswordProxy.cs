/*
 * Passes its name and data straight to the PureMVC Proxy base and adds nothing.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using PureMVC.Core;
using RALNOZA.Core.Manager;

public class PayPhoneFindPasswordProxy : Proxy
{
    public new const string NAME = "PayPhoneFindPasswordProxy";

    public PayPhoneFindPasswordProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }
}
