/*
 * PureMVC proxy adding nothing beyond the base Proxy's name and data.
 */
using PureMVC.Patterns;

/**
 * proxy示例
 */
public class DebugProxy : Proxy {
    public const string NAME = "DebugProxy";

    public DebugProxy(string NAME = "", object data = null) : base(NAME, data) {
    }
}
