/*
 * Defines a PureMVC proxy for verification-code login that only stores its name and optional data.
 */
using UnityEngine.Networking;
using UnityEngine;
using PureMVC.Patterns;

public class QCVerificationCodeLoginProxy : Proxy
{
    public new const string NAME = "QCVerificationCodeLoginProxy";

    public QCVerificationCodeLoginProxy(string NAME = "", object data = null)
        : base(NAME, data)
    {
    }
}
