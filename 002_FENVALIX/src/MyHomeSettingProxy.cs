/// <summary>
/// 我家设置代理类
/// </summary>
public class MyHomeSettingProxy : PureMVC.Patterns.Proxy
{
    /// <summary>
    /// 名称
    /// </summary>
    public new const string NAME = "MyHomeSettingProxy";

    /// <summary>
    /// 我家设置代理类构造函数
    /// </summary>
    public MyHomeSettingProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }
}
