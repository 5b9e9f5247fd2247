/*
 * Passes a name and optional data to the PureMVC Proxy base unchanged.
 */
using PureMVC.Patterns;

public class IsSettingMyHomePopProxy : Proxy
{
    public new const string NAME = "IsSettingMyHomePopProxy";
    public IsSettingMyHomePopProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }
}
