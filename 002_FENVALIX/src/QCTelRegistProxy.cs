/*
 * PureMVC proxy with no members beyond its NAME constant and constructor.
 */
using BestHTTP;
using PureMVC.Patterns;

public class QCTelRegistProxy : Proxy
{
    public new const string NAME = "QCTelRegistProxy";
    public QCTelRegistProxy(string NAME = "", object data = null) : base(NAME, data)
    {
    }

}
