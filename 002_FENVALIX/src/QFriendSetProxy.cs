/*
 * Named PureMVC proxy that holds only the optional data passed to its constructor.
 */
using System;
public class QFriendSetProxy : PureMVC.Patterns.Proxy
{
    public new const string NAME = "QFriendSetProxy";

    public QFriendSetProxy(String NAME = "", Object data = null) : base(NAME, data)
    {
    }
}
