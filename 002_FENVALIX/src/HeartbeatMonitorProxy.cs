/*
 * Empty PureMVC proxy; its name comes from the constructor argument, which defaults to an empty
 * string.
 */
using PureMVC.Patterns;
public class HeartbeatMonitorProxy : Proxy
{
    public new const string NAME = "HeartbeatMonitorProxy";
    public HeartbeatMonitorProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }
}
