/*
 * A PureMVC Proxy with no members beyond its NAME constant; the constructor passes its name and
 * data straight to the base Proxy.
 */
using PureMVC.Patterns;

/// <summary>
/// Demo选择对话人搜索代理类
/// </summary>
public class DemoToSelectSearchProxy : Proxy
{
    ////////////////////
    //对象名
    ///////////////////
    public new const string NAME = "DemoToSelectSearchProxy";

    public DemoToSelectSearchProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }

}
