namespace RALNOZA.Core.Main
{
    /// <summary>
    /// 基础框架默认设置
    /// </summary>
    public class QCDefaults
    {
        /// <summary>
        /// 网络请求成功
        /// </summary>
        public const string NET_SUCCESS = "net_success";
        /// <summary>
        /// 网络请求失败
        /// </summary>
        public const string NET_FAIL = "net_fail";

        /// <summary>
        /// 默认值
        /// </summary>
        public static string DEFAULT = "default";

        /// <summary>
        /// 获取系统平台的字符串
        /// </summary>
        /// <param name="platform">游戏平台</param>
        /// <returns></returns>
        public static string GetPlatformString(PLATFORM_TYPE platform)
        {
            // Any value without a case, including NULL, returns an empty string rather than
            // throwing.
            string result = string.Empty;
            switch (platform)
            {
                case PLATFORM_TYPE.PC:
                    result = "pc";
                    break;
                case PLATFORM_TYPE.MOBILE:
                    result = "mobile";
                    break;
                case PLATFORM_TYPE.WEB:
                    result = "web";
                    break;
                case PLATFORM_TYPE.Android:
                    result = "android";
                    break;
                case PLATFORM_TYPE.IOS:
                    result = "ios";
                    break;
            }
            return result;
        }

        /// <summary>
        /// 游戏开发环境类型
        /// </summary>
        public enum ENVIRONMENT_TYPE
        {
            /// <summary>
            /// Numbering starts at 1, so DEVELOPMENT is 2, TEST 3 and PRODUCTION 4. A field left at
            /// default holds 0, which matches no named member.
            /// </summary>
            NULL = 1,
            /// <summary>
            /// 开发环境
            /// </summary>
            DEVELOPMENT,
            /// <summary>
            /// 测试环境
            /// </summary>
            TEST,
            /// <summary>
            /// 生产环境
            /// </summary>
            PRODUCTION,
        }

        /// <summary>
        /// 游戏平台
        /// </summary>
        public enum PLATFORM_TYPE
        {
            /// <summary>
            /// Numbered like ENVIRONMENT_TYPE: PC is 2 through IOS at 6, and 0 names no member.
            /// GetPlatformString has a string for every member except NULL.
            /// </summary>
            NULL = 1,
            /// <summary>
            /// 电脑平台
            /// </summary>
            PC,
            /// <summary>
            /// 手机平台
            /// </summary>
            MOBILE,
            /// <summary>
            /// 网页平台
            /// </summary>
            WEB,
            /// <summary>
            /// 安卓平台
            /// </summary>
            Android,
            /// <summary>
            /// 苹果平台
            /// </summary>
            IOS,
        }

        /// <summary>
        /// 游戏语言
        /// </summary>
        public enum Language
        {
            /// <summary>
            /// 简体中文
            /// </summary>
            ZH_CN,
            /// <summary>
            /// 英文
            /// </summary>
            EN_US
        }

        /// <summary>
        /// 游戏方向
        /// </summary>
        public enum OrientationType
        {
            /// <summary>
            /// 竖版
            /// </summary>
            Portrait,
            /// <summary>
            /// 横版
            /// </summary>
            Landscape
        }
    }
}
