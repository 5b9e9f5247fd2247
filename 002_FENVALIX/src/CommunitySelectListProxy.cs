/*
 * No logic here; the constructor's NAME parameter, defaulting to empty, shadows the constant.
 */
using PureMVC.Patterns;

public class CommunitySelectListProxy : Proxy
{
    public new const string NAME = "CommunitySelectListProxy";
    public CommunitySelectListProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }



}
