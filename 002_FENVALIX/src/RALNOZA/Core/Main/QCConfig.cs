using RALNOZA.Manager.Server;
using UnityEngine;

namespace RALNOZA.Core.Main
{
    /// <summary>
    /// 游戏系统配置（基础配置）
    /// </summary>
    public class QCConfig
    {
        /// <summary>
        /// 当前开发环境
        /// </summary>
        public static QCDefaults.ENVIRONMENT_TYPE currentEnvironment { get { return QCServerManager.currentEnvironment; } set { QCServerManager.currentEnvironment = value; } }

        /// <summary>
        /// 游戏语言
        /// </summary>
        public static QCDefaults.Language language;

        /// <summary>
        /// 包名
        /// </summary>
        public static string appName = "6";
        /// <summary>
        /// 客户端版本号
        /// </summary>
        public static string version = "0.0.0";
        /// <summary>
        /// 当前平台
        /// </summary>
        public static QCDefaults.PLATFORM_TYPE currentPlatform = QCDefaults.PLATFORM_TYPE.MOBILE;
        /// <summary>
        /// 本地资源版本号
        /// </summary>
        public static int localVersionNum = 1;
        /// <summary>
        /// 服务器资源版本号
        /// </summary>
        public static int serverVersionNum = 1;
        /// <summary>
        /// 游戏方向
        /// </summary>
        public static QCDefaults.OrientationType orientation;
    }
}
