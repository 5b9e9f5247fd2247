/*
 * Registers under the given name and data and adds no behaviour of its own.
 */
using PureMVC.Patterns;
using RALNOZA.Core.Manager.Resource;

public class NavMapProxy : Proxy
{
    public new const string NAME = "NavMapProxy";
    public NavMapProxy(string NAME = "",object data=null)
        : base(NAME, data)
    {
    }
}
