using System;
using System.Collections.Generic;
using UnityEngine;

namespace FENVALIX.Common
{
    /// <summary>
    /// Each tag gets one lazily created logger, and each logger can be enabled and coloured on its
    /// own. The static methods route through the logger registered for the tag.
    /// </summary>
    public class QJDebug
    {
        // Start of static

        private static readonly string GlobalTag = "Global";
        private static readonly string QuickLogTemplate = "{0}) {1} [{2}]\n";
        private static readonly string tagFormatTemplate = "[{0}]\n";
        private static readonly string colorTagTemplate = "<color=#{0}>{1}</color>";

        /// <summary>
        /// Created on first GetLogger call. Until then SetLogEnable, SetTagColor and
        /// SetAllLogEnable do nothing.
        /// </summary>
        private static Dictionary<string, QJDebug> loggers;


        /// <summary>
        /// Get the logger corresponding with the tag
        /// <para/>Query does not return null
        /// </summary>
        public static QJDebug GetLogger(string tag, Color? tagColor = null)
        {
            if (loggers == null)
            {
                loggers = new Dictionary<string, QJDebug>();
            }

            if (!loggers.ContainsKey(tag))
            {
                loggers[tag] = new QJDebug(tag, tagColor);
            }

            return loggers[tag];
        }

        /// <summary>
        /// Set the log enable of the logger corresponding with the tag
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="enable"></param>
        public static void SetLogEnable(string tag, bool enable)
        {
            // An unknown tag is ignored rather than creating a logger, so the setting does not
            // carry over to a logger created later.
            if (loggers == null || !loggers.ContainsKey(tag))
                return;

            loggers[tag].logger.logEnabled = enable;
        }

        /// <summary>
        /// Set the global log enable
        /// </summary>
        /// <param name="enable"></param>
        public static void SetGlobalLogEnable(bool enable)
        {
            SetLogEnable(GlobalTag, enable);
        }

        /// <summary>
        /// Set the log enable of all loggers
        /// </summary>
        /// <param name="enable"></param>
        public static void SetAllLogEnable(bool enable)
        {
            if (loggers == null)
                return;

            foreach (var logger in loggers.Values)
            {
                logger.logger.logEnabled = enable;
            }
        }

        /// <summary>
        /// Set the tag color of the logger corresponding with the tag
        /// <para/>Use null to remove the color
        /// </summary>
        public static void SetTagColor(string tag, Color? tagColor)
        {
            if (loggers == null || !loggers.ContainsKey(tag))
                return;

            loggers[tag].SetTagColor(tagColor);
        }

        // Start log wrappers

        /// <summary>
        /// A variant of QJDebug.Log that logs an message to the Global tag logger
        /// </summary>
        public static void GLog(object message, UnityEngine.Object context = null)
        {
            Log(LogType.Log, GlobalTag, message, context);
        }

        /// <summary>
        /// A variant of QJDebug.LogFormat that logs a formatted message to the Global tag logger
        /// </summary>
        public static void GLogFormat(string format, params object[] args)
        {
            LogFormat(GlobalTag, LogType.Log, null, format, args);
        }

        /// <summary>
        /// A variant of QJDebug.LogFormat that logs a formatted message to the specified object to the Global tag logger
        /// </summary>
        public static void GLogFormat(UnityEngine.Object context, string format, params object[] args)
        {
            LogFormat(GlobalTag, LogType.Log, context, format, args);
        }

        /// <summary>
        /// Variant of QJDebug.Log that logs an message to the specified <br/>
        /// tag logger
        /// </summary>
        public static void Log(string tag, object message, UnityEngine.Object context = null)
        {
            Log(LogType.Log, tag, message, context);
        }

        /// <summary>
        /// Variant of QJDebug.LogFormat that logs a formatted message to the specified <br/>
        /// tag logger
        /// </summary>
        public static void LogFormat(string tag, string format, params object[] args)
        {
            LogFormat(tag, LogType.Log, null, format, args);
        }

        /// <summary>
        /// Variant of QJDebug.LogFormat that logs a formatted message to the specified <br/>
        /// object and the given tag logger
        /// </summary>
        public static void LogFormat(string tag, UnityEngine.Object context, string format, params object[] args)
        {
            LogFormat(tag, LogType.Log, context, format, args);
        }


        /// <summary>
        /// A variant of QJDebug.LogWarning that logs an message to the Global tag logger
        /// </summary>
        public static void GLogWarning(object message, UnityEngine.Object context = null)
        {
            Log(LogType.Warning, GlobalTag, message, context);
        }

        /// <summary>
        /// A variant of QJDebug.LogWarningFormat that logs a formatted message to the Global tag logger
        /// </summary>
        public static void GLogWarningFormat(string format, params object[] args)
        {
            LogFormat(GlobalTag, LogType.Warning, null, format, args);
        }

        /// <summary>
        /// A variant of QJDebug.LogWarningFormat that logs a formatted message to the specified <br/>
        /// object and the Global tag logger
        /// </summary>
        public static void GLogWarningFormat(UnityEngine.Object context, string format, params object[] args)
        {
            LogFormat(GlobalTag, LogType.Warning, context, format, args);
        }

        /// <summary>
        /// Variant of QJDebug.LogWarning that logs an message to the specified <br/>
        /// tag logger
        /// </summary>
        public static void LogWarning(string tag, object message, UnityEngine.Object context = null)
        {
            Log(LogType.Warning, tag, message, context);
        }

        /// <summary>
        /// Variant of QJDebug.LogWarningFormat that logs a formatted message to the specified <br/>
        /// tag logger
        /// </summary>
        public static void LogWarningFormat(string tag, string format, params object[] args)
        {
            LogFormat(tag, LogType.Warning, null, format, args);
        }

        /// <summary>
        /// Variant of QJDebug.LogWarningFormat that logs a formatted message to and <br/>
        /// the specified object and the given tag logger
        /// </summary>
        public static void LogWarningFormat(string tag, UnityEngine.Object context, string format, params object[] args)
        {
            LogFormat(tag, LogType.Warning, context, format, args);
        }


        /// <summary>
        /// A variant of QJDebug.LogError that logs an message to the Global tag logger
        /// </summary>
        public static void GLogError(object message, UnityEngine.Object context = null)
        {
            Log(LogType.Error, GlobalTag, message, context);
        }

        /// <summary>
        /// A variant of QJDebug.LogErrorFormat that logs a formatted message to the Global tag logger
        /// </summary>
        public static void GLogErrorFormat(string format, params object[] args)
        {
            LogFormat(GlobalTag, LogType.Error, null, format, args);
        }

        /// <summary>
        /// A variant of QJDebug.LogErrorFormat that logs a formatted message to the Global tag logger logger
        /// </summary>
        public static void GLogErrorFormat(UnityEngine.Object context, string format, params object[] args)
        {
            LogFormat(GlobalTag, LogType.Error, context, format, args);
        }

        /// <summary>
        /// Variant of QJDebug.LogError that logs an message to the specified <br/>
        /// tag logger
        /// </summary>
        public static void LogError(string tag, object message, UnityEngine.Object context = null)
        {
            Log(LogType.Error, tag, message, context);
        }

        /// <summary>
        /// Variant of QJDebug.LogErrorFormat that logs a formatted message to the specified <br/>
        /// tag logger
        /// </summary>
        public static void LogErrorFormat(string tag, string format, params object[] args)
        {
            LogFormat(tag, LogType.Error, null, format, args);
        }

        /// <summary>
        /// Variant of QJDebug.LogErrorFormat that logs a formatted message to and <br/>
        /// the specified object and the given tag logger
        /// </summary>
        public static void LogErrorFormat(string tag, UnityEngine.Object context, string format, params object[] args)
        {
            LogFormat(tag, LogType.Error, context, format, args);
        }


        /// <summary>
        /// A variant of QJDebug.LogException that logs an exception message to the Global tag logger
        /// </summary>
        public static void GLogException(Exception exception, UnityEngine.Object context = null)
        {
            GetLogger(GlobalTag).logger.LogException(exception, context);
        }

        /// <summary>
        /// A variant of QJDebug.LogException that logs an exception message to the specified tag logger
        /// </summary>
        public static void LogException(string tag, Exception exception, UnityEngine.Object context = null)
        {
            GetLogger(tag).logger.LogException(exception, context);
        }

        /// <summary>
        /// A variant of QJDebug.QuickLog that logs an message to the Global tag logger
        /// </summary>
        public static void GQuickLog(params object[] args)
        {
            QuickLog(GlobalTag, args);
        }

        /// <summary>
        /// Variant of QJDebug.QuickLog that logs an message to the specified <br/>
        /// tag logger
        /// </summary>
        public static void QuickLog(string tag, params object[] args)
        {
            var fullLog = "\n";

            var index = 0;
            // An unregistered tag is treated as the first value to print, and the output then goes
            // to the Global logger. This keeps QuickLog from creating a logger per call.
            if (tag == null || loggers == null || !loggers.ContainsKey(tag))
            {
                // A null tag is skipped here so that index 0 stays meaningful. Global is used in
                // that case.
                if (tag != null) // Ensure first index is not null
                {
                    fullLog += string.Format(QuickLogTemplate, index, tag, tag.GetType());
                    index++;
                }
                tag = GlobalTag;
            }

            for (var i = 0; i < args.Length; i++)
            {
                if (args[i] != null)
                {
                    fullLog += string.Format(QuickLogTemplate, index, args[i], args[i].GetType());
                }
                else
                {
                    fullLog += string.Format(QuickLogTemplate, index, "null", "null");
                }
                index++;
            }
            
            Log(tag, fullLog);
        }

        /// <summary>
        /// A call to Log for a new tag creates its logger with no colour, enabled.
        /// </summary>
        private static void Log(LogType logType, string tag, object message, UnityEngine.Object context = null)
        {
            var taggedTag = string.Format(tagFormatTemplate, tag);
            var logger = GetLogger(tag);
            // Colour markup is added only when a colour is set, because an empty string means no
            // colour.
            if (!string.IsNullOrEmpty(logger.tagColorHtml))
            {
                taggedTag = string.Format(colorTagTemplate, logger.tagColorHtml, taggedTag);
            }

            GetLogger(tag).logger.Log(logType, taggedTag, message, context);
        }

        private static void LogFormat(string tag, LogType logType, UnityEngine.Object context, string format, params object[] args)
        {
            // The string is formatted before the enabled check, so disabled loggers still pay the
            // formatting cost. Bad format strings throw here.
            Log(logType, tag, string.Format(format, args), context);
        }

        // ----------


        public string logTag { get; private set; }

        private Logger logger;
        private string tagColorHtml;

        private QJDebug(string tag, Color? tagColor = null)
        {
            // Each tag gets its own Logger over the shared Unity handler, so logEnabled can be
            // toggled per tag without touching Debug.unityLogger.
            this.logger = new Logger(Debug.unityLogger.logHandler);
            this.logTag = tag;

            SetTagColor(tagColor);
        }

        public void SetTagColor(Color? tagColor)
        {
            // The colour is stored as RGB hex without alpha, as the rich-text color tag expects.
            this.tagColorHtml = tagColor == null ? string.Empty : ColorUtility.ToHtmlStringRGB((Color)tagColor);
        }

        // Start log wrappers

        /// <summary>
        /// Variant of QJDebug.Log that logs an message
        /// </summary>
        public void Log(object message, UnityEngine.Object context = null)
        {
            QJDebug.Log(this.logTag, message, context);
        }

        /// <summary>
        /// Variant of QJDebug.LogFormat that logs a formatted message
        /// </summary>
        public void LogFormat(string format, params object[] args)
        {
            QJDebug.LogFormat(this.logTag, format, args);
        }

        /// <summary>
        /// Variant of QJDebug.LogFormat that logs a formatted message to the specified object
        /// </summary>
        public void LogFormat(UnityEngine.Object context, string format, params object[] args)
        {
            QJDebug.LogFormat(this.logTag, context, format, args);
        }

        /// <summary>
        /// Variant of QJDebug.LogWarning that logs an message
        /// </summary>
        public void LogWarning(object message, UnityEngine.Object context = null)
        {
            QJDebug.LogWarning(this.logTag, message, context);
        }

        /// <summary>
        /// Variant of QJDebug.LogWarningFormat that logs a formatted message
        /// </summary>
        public void LogWarningFormat(string format, params object[] args)
        {
            QJDebug.LogWarningFormat(this.logTag, format, args);
        }

        /// <summary>
        /// Variant of QJDebug.LogWarningFormat that logs a formatted message to and <br/>
        /// the specified object
        /// </summary>
        public void LogWarningFormat(UnityEngine.Object context, string format, params object[] args)
        {
            QJDebug.LogWarningFormat(this.logTag, context, format, args);
        }


        /// <summary>
        /// Variant of QJDebug.LogError that logs an message
        /// </summary>
        public void LogError(object message, UnityEngine.Object context = null)
        {
            QJDebug.LogError(this.logTag, message, context);
        }

        /// <summary>
        /// Variant of QJDebug.LogErrorFormat that logs a formatted message
        /// </summary>
        public void LogErrorFormat(string format, params object[] args)
        {
            QJDebug.LogErrorFormat(this.logTag, format, args);
        }

        /// <summary>
        /// Variant of QJDebug.LogErrorFormat that logs a formatted message to and <br/>
        /// the specified object
        /// </summary>
        public void LogErrorFormat(UnityEngine.Object context, string format, params object[] args)
        {
            QJDebug.LogErrorFormat(this.logTag, context, format, args);
        }

        /// <summary>
        /// Variant of QJDebug.LogException that logs an exception message
        /// </summary>
        public void LogException(Exception exception, UnityEngine.Object context = null)
        {
            QJDebug.LogException(this.logTag, exception, context);
        }

        /// <summary>
        /// Variant of QJDebug.QuickLog that logs multiple values
        /// </summary>
        public void QuickLog(params object[] args)
        {
            QJDebug.QuickLog(this.logTag, args);
        }
    }
}
