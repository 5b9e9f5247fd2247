/*
 * Holds server entries in a static two-level map, keyed first by environment and then by server
 * name, which AddServer fills and GetServer reads.
 */
using System.Collections.Generic;
using RALNOZA.Core.Main;

namespace RALNOZA.Manager.Server
{
    /// <summary>
    /// 服务器管理：每个开发环境下按名字登记的服务器地址
    /// </summary>
    public static class QCServerManager
    {
        /// <summary>
        /// Shared by all callers for the whole run; nothing here removes entries.
        /// </summary>
        private static Dictionary<QCDefaults.ENVIRONMENT_TYPE, Dictionary<string, QCServer>> _servers = new Dictionary<QCDefaults.ENVIRONMENT_TYPE, Dictionary<string, QCServer>>();

        /// <summary>
        /// 当前开发环境
        /// </summary>
        public static QCDefaults.ENVIRONMENT_TYPE currentEnvironment { get; set; }

        /// <summary>
        /// 登记服务器；同一环境下同名的服务器被替换
        /// </summary>
        public static void AddServer(QCDefaults.ENVIRONMENT_TYPE environment, string serverName, QCServer server)
        {
            if (!_servers.ContainsKey(environment))
            {
                // Creates an environment's inner map when its first server is added.
                _servers[environment] = new Dictionary<string, QCServer>();
            }
            _servers[environment][serverName] = server;
        }

        /// <summary>
        /// 按环境和名字取服务器，没有登记时返回 null
        /// </summary>
        public static QCServer GetServer(QCDefaults.ENVIRONMENT_TYPE environment, string serverName)
        {
            Dictionary<string, QCServer> servers;
            QCServer server;
            // A missing environment and a missing name both give null, so callers must check the
            // result before use.
            if (_servers.TryGetValue(environment, out servers) && servers.TryGetValue(serverName, out server))
            {
                return server;
            }
            return null;
        }
    }
}
