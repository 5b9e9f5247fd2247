/*
 * An empty PureMVC proxy registered under NAME that holds whatever data object it is given.
 */
using PureMVC.Patterns;

/// <summary> 
/// 设置昵称的数据代理 
/// </summary> 
public class SettingNameProxy : Proxy
{
    public new const string NAME = "SettingNameProxy";

    public SettingNameProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }
}
