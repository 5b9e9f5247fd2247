/*
 * A proxy with no added behavior; the constructor passes its own NAME argument, not the constant,
 * to Proxy.
 */
using UnityEngine;
using Google.ProtocolBuffers;
using PureMVC.Patterns;

/// <summary>
/// 二维码添加好友界面的代理
/// </summary>
public class QRCodeAddFriendProxy : Proxy
{
    public QRCodeAddFriendProxy(string NAME = "", object data = null)
        : base(NAME, data)
    { 
    
    }
    public new const string NAME = "QRCodeAddFriendProxy";
}
