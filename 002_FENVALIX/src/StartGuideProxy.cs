/*
 * Named PureMVC proxy; the constructor defaults the name to "" rather than NAME.
 */
using PureMVC.Patterns;
/// <summary>
/// 代理
/// </summary>
public class StartGuideProxy : Proxy
{
    #region 常量
    public new const string NAME = "StartGuideProxy";
    #endregion
    #region 构造函数
    public StartGuideProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }
    #endregion
}
