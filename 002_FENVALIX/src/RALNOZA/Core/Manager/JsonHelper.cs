/*
 * Turns a missing or malformed payload into default(T), null for classes. Empty text returns
 * before Json.NET is called, and any exception from DeserializeObject is logged with the target
 * type's name and swallowed.
 */
using System;
using Newtonsoft.Json;

namespace RALNOZA.Core.Manager
{
    /// <summary>
    /// Json 工具
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// Json 文本转对象；文本为空或无法解析时返回 default（类为 null）
        /// </summary>
        public static T DeSerialize<T>(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return default(T);
            }
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception e)
            {
                DebugConsole.LogError("JsonHelper.DeSerialize<" + typeof(T).Name + ">: " + e.Message);
                return default(T);
            }
        }
    }
}
