/*
 * Builds a base server URL from a scheme, an address, an optional port, a platform segment, a
 * project and a module, and keeps that URL current. The constructor and every property setter
 * store the new value and then call Update. Update rebuilds _url from scratch, so url never lags
 * behind its parts.
 */
using RALNOZA.Core.Main;
using UnityEngine;

namespace RALNOZA.Manager.Server
{
    /// <summary>
    /// 服务器连接地址
    /// </summary>
    public class QCServer
{
        /// <summary>
        /// Port number. 0 means no port is written into the URL.
        /// </summary>
        private int _host;
        //是否安全连接 (https)
        private bool _isHttps;
        //ip地址
        private string _ip = string.Empty;
        //平台
        private QCDefaults.PLATFORM_TYPE _platform = QCDefaults.PLATFORM_TYPE.NULL;
        //项目
        private string _project = string.Empty;
        //模块
        private string _module = string.Empty;

        private string _url = string.Empty;

        public QCServer(string ip, int host = 0, QCDefaults.PLATFORM_TYPE platform = QCDefaults.PLATFORM_TYPE.NULL, string project = "", string module = "", bool isHttps = false)
        {
            _ip = ip;
            _host = host;
            _platform = platform;
            _project = project;
            _module = module;
            _isHttps = isHttps;
            Update();
        }

        #region ====== 变量 ======

        public string ip
    {
        get { return _ip; }
        set
        {
            _ip = value;
            Update();
        }
    }

    public int host
    {
        get { return _host; }
        set
        {
            _host = value;
            Update();
        }
    }

    public QCDefaults.PLATFORM_TYPE platform
    {
        get { return _platform; }
        set
        {
            _platform = value;
            Update();
        }
    }

    public string project
    {
        get { return _project; }
        set
        {
            _project = value;
            Update();
        }
    }

    public string module
    {
        get { return _module; }
        set
        {
            _module = value;
            Update();
        }
    }

    public bool isHttps
    {
        get { return _isHttps; }
        set
        {
            _isHttps = value;
            Update(); 
        }
    }

    public string url
    {
        get { return _url; }
    }
    #endregion

    #region ====== 刷新 ======
    /// <summary>
    /// 刷新主页
    /// </summary>
    private void Update()
    {
        if (isHttps)
        {
            _url = "https://";
        }
        else
        {
            _url = "http://";
        }
        _url += ip;
        if (host != 0)
        {
            _url += ":" + host;
        }

        // A platform of NULL leaves the segment out. Any other value is turned into text by
        // QCDefaults.GetPlatformString.
        if (platform != QCDefaults.PLATFORM_TYPE.NULL)
        {
            _url += "/"+QCDefaults.GetPlatformString(platform);
        }

        // Empty project and module strings are skipped, so no empty path segment is added.
        if (project != string.Empty)
        {
            _url += "/" + project;
        }

        if (module != string.Empty)
        {
            _url += "/" + module;
        }
    }
    #endregion
} 
}
