/*
 * Empty PureMVC proxy named by its constructor argument, which is empty by default.
 */
using PureMVC.Patterns;
public class HomeProxy : Proxy
{
    public new const string NAME = "HomeProxy";
    public HomeProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }
}
