using UnityEngine;

namespace RALNOZA.Core.Main
{
    /// <summary>
    /// 框架路径定义
    /// </summary>
    public class QCAddress
    {
        /// <summary>
        /// Prefab路径
        /// </summary>
        public static string PREFAB_PATH = "Prefabs/";
        /// <summary>
        /// 贴图路径
        /// </summary>
        public static string TEXTURE_PATH = "Textures/";
        /// <summary>
        /// Json路径
        /// </summary>
        public static string JSON_PATH = "/Json/";
    }
}
