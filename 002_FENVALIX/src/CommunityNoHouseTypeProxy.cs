/*
 * No logic here; the constructor's NAME parameter, defaulting to empty, shadows the constant.
 */
using PureMVC.Patterns;

public class CommunityNoHouseTypeProxy : Proxy
{
    public new const string NAME = "CommunityNoHouseTypeProxy";
    public CommunityNoHouseTypeProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }
}
