// Stand-in for Unity's Screen, SystemInfo, Network/NetworkPlayer and the Android bridge (AndroidJavaClass,
// AndroidJavaObject): a phone screen; native calls go to one hook the device stand-in sets (see README).
using System;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "StandIn Phone"; } }
        public static string operatingSystem { get { return "Android OS 9 / API-28"; } }
    }

    public struct NetworkPlayer
    {
        public string ipAddress { get { return "127.0.0.1"; } }
    }

    public static class Network
    {
        public static NetworkPlayer player { get { return new NetworkPlayer(); } }
    }

    public class AndroidJavaObject
    {
        // The device: answers every native call (class name, method or "get:<field>", arguments).
        // Defaults to the phone stand-in (Android/Device.cs); set to null, each call is logged and answers the type's default.
        public static Func<string, string, object[], object> Handler = StandInDevice.Answer;

        readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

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
        public void CallStatic(string methodName, params object[] args) { Send(methodName, args); }
        public T GetStatic<T>(string fieldName) { return As<T>(Send("get:" + fieldName, null), fieldName); }    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
