/*
 * Looks up the local IP address once and caches it in a static field. Unity's Network.player
 * address is tried first, then the first address DNS returns for the host name.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// 有关网络处理工具类
/// </summary>
public class NetHelper
{
    public NetHelper()
    {
    }

    private static string _ip = string.Empty;

    /// <summary>
    /// 获得ip地址
    /// </summary>
    public static string ip
    {
        get
        {
            // Only an empty cache triggers a lookup, so a lookup that returned an empty string is
            // tried again on the next access.
            if (_ip == string.Empty)
            {
                _ip = NetHelper.GetIPAddress();
            }

            return _ip;
        }
    }

    /// <summary>
    /// 获得ip地址
    /// </summary>
    /// <returns></returns>
    public static string GetIPAddress()
    {
        string Result = Network.player.ipAddress;
        if ((Result == null) || (Result == string.Empty))
        {
            try
            {
                string HostName = Dns.GetHostName(); //得到主机名
                if (HostName != null)
                {
                    // Takes whichever address the resolver lists first, which may be IPv6 or a
                    // loopback address.
                    IPAddress[] ipEntry = Dns.GetHostAddresses(HostName);
                    if (ipEntry.Length > 0)
                    {
                        Result = ipEntry[0].ToString();
                    }
                }
                else
                {
                    Result = string.Empty;
                }
            }
            catch (Exception)
            {
                Result = string.Empty;
            }
        }

        return Result;
    }
}
