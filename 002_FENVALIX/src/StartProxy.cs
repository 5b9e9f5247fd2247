/*
 * Named PureMVC proxy; the constructor name parameter defaults to "".
 */
using PureMVC.Patterns;
/// <summary>
/// 代理
/// </summary>
public class StartProxy : Proxy
{
    #region 常量
    public new const string NAME = "StartProxy";
    #endregion
    #region 构造函数
    public StartProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }
    #endregion
}
