/*
 * Proxy with no behaviour of its own beyond the base class.
 */
using UnityEngine;
using PureMVC.Patterns;
using RALNOZA.Core.Manager;
public class QCHomeModelProxy : Proxy
{
    public new const string NAME = "QCHomeModelProxy";

    /// <summary>
    /// Passes the name and data straight to the base class.
    /// </summary>
    public QCHomeModelProxy(string NAME = "", object data = null) : base(NAME, data)
    {
       
    }
}
