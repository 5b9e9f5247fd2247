/// <summary>
/// 个人中心中订单代理类
/// </summary>
public class MyOrderProxy : PureMVC.Patterns.Proxy
{
    /// <summary>
    /// 名称
    /// </summary>
    public new const string NAME = "MyOrderProxy";

    /// <summary>
    /// 个人中心中订单代理类构造函数
    /// </summary>
    public MyOrderProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }
}
