/*
 * Passes its name and data straight to the PureMVC Proxy base and adds nothing.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using PureMVC.Core;
using RALNOZA.Core.Manager;

public class PayPOPSetPasswordSuccesProxy : Proxy
{
    public new const string NAME = "PayPOPSetPasswordSuccesProxy";

    public PayPOPSetPasswordSuccesProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }
}
