/*
 * PureMVC proxy holding only a NAME constant and a pass-through constructor.
 */
using BestHTTP;
using PureMVC.Patterns;

public class QCLoginProxy : Proxy
{
    public new const string NAME = "QCLoginProxy";
    public QCLoginProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }

}
