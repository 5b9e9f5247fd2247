/*
 * Wraps Unity's Debug logging behind a static on/off switch. Log, LogError, LogWarning and
 * LogException do nothing unless openDebug is true. Otherwise each first invokes its matching
 * optional callback with the raw arguments, then writes to the Unity console. GetColorTxt joins
 * message arguments into rich text colored by log type.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class DebugConsole
{
    /// <summary>
    /// Read on every call and false by default, so nothing is logged until something sets it.
    /// </summary>
    public static bool openDebug = false;
    public static Action<object[]> DebugLog;
    public static Action<object, string> DebugLogAssert;
    public static Action<object[]> DebugLogError;
    public static Action<Exception> DebugLogException;
    public static Action<object[]> DebugLogWarning;



    /// <summary>
    /// Hex rich-text colors per log type, looked up by GetColorTxt.
    /// </summary>
    public static readonly Dictionary<LogType,string> LogColor = new Dictionary<LogType, string>()
    {
        { LogType.Assert,"#1874CD"},
        { LogType.Error,"#FF0000"},
        { LogType.Exception,"#FF00FF"},
        { LogType.Log,"#00FF00"},
        { LogType.Warning,"#FFFF00"},
    };

    public static void Log(params object[] values)
    {
        if (openDebug)
        {
            if (DebugLog != null)
            {
                DebugLog(values);
            }
            Debug.Log(GetColorTxt(LogType.Log, values));
        }
    }

    /// <summary>
    /// Ignores obj, message and the DebugLogAssert callback; when enabled it only emits a fixed
    /// warning.
    /// </summary>
    public static void LogAssert(object obj, string message)
    {
        if (openDebug)
        {
            Debug.LogWarning("暂未提供断言，请使用Assert自行处理！");
        }
    }

    public static void LogError(params object[] values)
    {
        if (openDebug)
        {
            if (DebugLogError != null)
            {
                DebugLogError(values);
            }
            Debug.LogError(GetColorTxt(LogType.Error, values));
        }
    }
    public static void LogException(Exception ex)
    {
        if (openDebug)
        {
            if (DebugLogException != null)
            {
                DebugLogException(ex);
            }
            Debug.LogException(ex);
        }
    }
    public static void LogWarning(params object[] values)
    {
        if (openDebug)
        {
            if (DebugLogWarning != null)
            {
                DebugLogWarning(values);
            }
            Debug.LogWarning(GetColorTxt(LogType.Warning, values));
        }
    }

    /// <summary>
    /// Example: Warning with (3, "hp") yields "\n--&gt;  &lt;color=#FFFF00&gt;3&lt;/color&gt; ,
    /// &lt;color=#FFFF00&gt;hp&lt;/color&gt;"; an empty array returns just the arrow prefix.
    /// </summary>
    public static string GetColorTxt(LogType type, object[] values)
    {

        string tra = "\n-->  ";
        for (int i = 0; i < values.Length; i++)
        {
            // Primitives and strings are concatenated via their string form; any other object goes
            // through JsonUtility.
            if ((values[i] is bool) || (values[i] is byte) || (values[i] is char) || (values[i] is decimal) || (values[i] is int) || (values[i] is float) || (values[i] is double) || (values[i] is long) || (values[i] is sbyte) || (values[i] is short) || (values[i] is uint) || (values[i] is ushort) || (values[i] is ulong) || (values[i] is string))
            {
                tra += "<color=" + LogColor[type] + ">" + values[i] + "</color>";
            }
            else
            {
                try
                {
                    tra += "<color=" + LogColor[type] + ">" + JsonUtility.ToJson(values[i]) + "</color>";
                }
                catch 
                {
                    // If JSON conversion throws, the object's ToString is used after a fixed
                    // prefix.
                    tra += "<color=" + LogColor[type] + ">数据反序列化失败：" + values[i] .ToString()+ "</color>";
                }
 
            }

            // Places the separator between values only, never after the last one.
            if (i < values.Length - 1)
            {
                tra += " , ";
            }
        }
        return tra;
    }
}
