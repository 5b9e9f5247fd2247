using PureMVC.Patterns;

/// <summary>
/// 绑定旧手机号界面的临时数据代理类
/// </summary>
public class OldTelAuthenticationProxy : Proxy
{
    /// <summary>
    /// 代理名
    /// </summary>
    public new const string NAME = "OldTelAuthenticationProxy";  //绑定旧手机号界面的代理类
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="NAME"></param>
    /// <param name="data"></param>
    public OldTelAuthenticationProxy(string NAME = "", object data = null) : base(NAME, data) { }
}
