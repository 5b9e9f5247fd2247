/*
 * Keeps the friend chosen for sharing; ferind starts as an empty QiFriend and DemoShareCommand
 * replaces it on DATA_CHANGE.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// 分享 
/// </summary>
public class DemoShareProxy : Proxy
{

    public new const string NAME = "DemoShareProxy";

    public QiFriend ferind = new QiFriend();


    public DemoShareProxy(string NAME = "", object data = null) : base(NAME, data)
    {

    }

}
