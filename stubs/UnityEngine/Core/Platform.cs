// Stand-in for Unity's Screen, SystemInfo, Network/NetworkPlayer and the Android bridge (AndroidJavaClass,
// AndroidJavaObject): a phone screen; native calls go to one hook the device stand-in sets (see README).
using System;

namespace UnityEngine
{
    public enum ScreenOrientation
    {
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4,
        AutoRotation = 5
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;
        public static float dpi { get { return 440f; } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static bool fullScreen { get; set; } = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "StandIn Phone"; } }
        public static string deviceName { get { return "StandIn Phone"; } }
        public static string operatingSystem { get { return "Android OS 9 / API-28"; } }
        public static string deviceUniqueIdentifier { get { return "standin-device-0001"; } }
    }

    public struct NetworkPlayer
    {
        public string ipAddress { get { return "127.0.0.1"; } }
    }

    public static class Network
    {
        public static NetworkPlayer player { get { return new NetworkPlayer(); } }
    }

    public class AndroidJavaObject : IDisposable
    {
        // The device: answers every native call (class name, method or "get:<field>", arguments).
        // Unset, each call is logged and answers the type's default.
        public static Func<string, string, object[], object> Handler;

        readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public string ClassName { get { return className; } }

        object Send(string method, object[] args)
        {
            if (Handler != null) return Handler(className, method, args ?? new object[0]);
            Debug.Log("AndroidJava " + className + "." + method + "(" + string.Join(", ", Array.ConvertAll(args ?? new object[0], a => a == null ? "null" : a.ToString())) + ")");
            return null;
        }

        T As<T>(object value, string name)
        {
            if (value is T) return (T)value;
            if (value == null)
            {
                if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + name);
                return default(T);
            }
            return (T)Convert.ChangeType(value, typeof(T));
        }

        public void Call(string methodName, params object[] args) { Send(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return As<T>(Send(methodName, args), methodName); }
        public void CallStatic(string methodName, params object[] args) { Send(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return As<T>(Send(methodName, args), methodName); }
        public T Get<T>(string fieldName) { return As<T>(Send("get:" + fieldName, null), fieldName); }
        public T GetStatic<T>(string fieldName) { return As<T>(Send("get:" + fieldName, null), fieldName); }
        public void Set<T>(string fieldName, T val) { Send("set:" + fieldName, new object[] { val }); }
        public void SetStatic<T>(string fieldName, T val) { Send("set:" + fieldName, new object[] { val }); }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
