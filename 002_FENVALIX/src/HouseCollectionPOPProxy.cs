/*
 * Empty PureMVC proxy whose name comes from the constructor argument, defaulting to empty.
 */
using PureMVC.Patterns;
public class HouseCollectionPOPProxy : Proxy
{
    public new const string NAME = "HouseCollectionPOPProxy";
    public HouseCollectionPOPProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }
}
