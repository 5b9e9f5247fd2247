/*
 * Passes a name and optional data to the PureMVC Proxy base unchanged.
 */
using PureMVC.Patterns;

public class InvitedProxy : Proxy
{
    public new const string NAME = "InvitedProxy";
    public InvitedProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }
}
