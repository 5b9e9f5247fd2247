/*
 * A PureMVC Proxy for chat, taking a name and optional data and adding no members.
 */
using System;
using PureMVC.Patterns;


/// <summary>
/// 聊天Proxy，仅提供数据
/// </summary>

public class ChatProxy : Proxy
{

    // 注册ChatProxy时指定的唯一标识名
    public new const string NAME = "ChatProxy";

    public ChatProxy(string NAME = "", Object data = null) : base(NAME, data)
    {

    }
}
