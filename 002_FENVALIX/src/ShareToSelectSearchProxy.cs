/*
 * Declares an empty PureMVC Proxy for the search screen, adding only its NAME.
 */
using Newtonsoft.Json;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
// 分享给好友的Search数据代理，用于处理网络数据 和 数据变更处理;
public class ShareToSelectSearchProxy :  Proxy
{
    public new const string NAME = "ShareToSelectSearchProxy";

    public ShareToSelectSearchProxy(string NAME = "", object data = null) : base(NAME, data)
    {
      
    }
}
