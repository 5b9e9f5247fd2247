/*
 * Declares a named PureMVC proxy for the remark page; the constructor's NAME parameter, not the
 * constant, is what goes to the base Proxy, and it defaults to an empty string.
 */
#region

using PureMVC.Patterns;

#endregion

public class RemarkSetProxy : Proxy
{
    #region Constants

    /// <summary>
    /// 用于注册ID使用
    /// </summary>
    public new const string NAME = "RemarkSetProxy"; //代理实例名字

    #endregion

    #region Constructors

    public RemarkSetProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }

    #endregion

    #region Public Methods

    public void ChangeLocal(string id)
    {
    }
    #endregion

    #region Private Methods

    #endregion

    #region Event Handlers

    #endregion
}
