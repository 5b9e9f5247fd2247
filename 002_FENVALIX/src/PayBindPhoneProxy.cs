using PureMVC.Patterns;

/// <summary>
/// 绑定手机号码界面的临时数据代理类
/// </summary>
public class PayBindPhoneProxy : Proxy
{
    /// <summary>
    /// 代理名
    /// </summary>
    public new const string NAME = "PayBindPhoneProxy";
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="NAME"></param>
    /// <param name="data"></param>
    public PayBindPhoneProxy(string NAME = "", object data = null) : base(NAME, data) { }

}
