using PureMVC.Patterns;

/// <summary>
/// 绑定新手机号界面的临时数据代理类
/// </summary>
public class NewTelAuthenticationProxy : Proxy
{
    /// <summary>
    /// 类名
    /// </summary>
    public new const string NAME = "NewTelAuthenticationProxy";
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="NAME"></param>
    /// <param name="data"></param>
    public NewTelAuthenticationProxy(string NAME = "", object data = null) : base(NAME, data) { }

}
