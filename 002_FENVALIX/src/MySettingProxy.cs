/*
 * Named PureMVC proxy that adds nothing beyond the base Proxy.
 */
using PureMVC.Patterns;

public class MySettingProxy : Proxy
{
    public const string NAME = "MySettingProxy";

    public MySettingProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }
}
