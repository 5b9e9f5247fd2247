/*
 * No logic here; the constructor's NAME parameter, defaulting to empty, shadows the constant.
 */
using PureMVC.Patterns;

public class CommunityPOPDownload4DProxy : Proxy
{
    public new const string NAME = "CommunityPOPDownload4DProxy";
    public CommunityPOPDownload4DProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }
}
