// Stand-in for the phone (device) behind Unity's Android bridge (see README): the app's native side that
// AndroidJavaClass/AndroidJavaObject reach. It answers the calls SDKManager and QC_SDK make (location,
// address book, QR scan, camera/album, map, bars, pay, sign-in) from small made data (Android/data/*.json,
// photo.png) and calls back as the device does: UnitySendMessage(object, method, text) on the main loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public static class StandInDevice
    {
        // A location fix as the phone reports it; sent as "latitude,longitude,provinceCode,cityCode,adCode,city".
        public class Fix
        {
            public double latitude;
            public double longitude;
            public string provinceCode;
            public string cityCode;
            public string adCode;
            public string city;
        }

        // One address-book entry; the list is sent as a JSON array of {"name","phone"}.
        public class Contact
        {
            public string name;
            public string phone;
        }

        // The objects the native side calls back (UnitySendMessage targets).
        public const string SDKObject = "SDKManager";
        public const string CameraObject = "QC_SDK";

        // The Java object names behind the bridge.
        public const string PlayerClass = "com.unity3d.player.UnityPlayer";
        public const string Activity = PlayerClass + ".currentActivity";

        // What a pay sheet answers: the user backs out, nothing is paid.
        public const string PayCancelled = "cancel";

        static readonly JsonSerializerOptions json = new JsonSerializerOptions
        {
            IncludeFields = true,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        // ---- the made data (a test may replace any of it, or Load another folder) ----

        public static Fix Location { get; set; }
        public static List<Contact> Contacts { get; set; }
        // The text the camera reads from a QR code.
        public static string ScanText { get; set; }
        // The picture the camera/album hands back (PNG bytes).
        public static byte[] Photo { get; set; }

        // ---- state the app's calls leave on the phone ----

        public static bool MapShown { get; private set; }
        public static string MapHeight { get; private set; }
        public static string MapTopDistance { get; private set; }
        public static bool MapShowsLocationMarker { get; private set; }
        // Markers on the native map by id (each the marker's JSON object).
        public static readonly Dictionary<string, string> MapMarkers = new Dictionary<string, string>();
        public static bool NavigationBarVisible { get; private set; } = true;
        public static bool StatusBarVisible { get; private set; } = true;
        // Every photo the camera has written (paths under persistentDataPath).
        public static readonly List<string> Photos = new List<string>();

        static StandInDevice()
        {
            Load(null);
        }

        // The folder of the made data: Android/data beside the program, else the source tree's.
        public static string DataFolder
        {
            get
            {
                string beside = Path.Combine(AppContext.BaseDirectory, "Android", "data");
                return Directory.Exists(beside) ? beside : Path.Combine(SourceFolder(), "data");
            }
        }

        static string SourceFolder([CallerFilePath] string file = "") { return Path.GetDirectoryName(file); }

        // Reads location.json, contacts.json, scan.json and photo.png from folder (null: DataFolder) and
        // puts the phone back in its first state (map hidden, no markers, bars shown).
        public static void Load(string folder)
        {
            folder = folder ?? DataFolder;
            Location = JsonSerializer.Deserialize<Fix>(File.ReadAllText(Path.Combine(folder, "location.json")), json);
            Contacts = JsonSerializer.Deserialize<List<Contact>>(File.ReadAllText(Path.Combine(folder, "contacts.json")), json);
            using (JsonDocument scan = JsonDocument.Parse(File.ReadAllText(Path.Combine(folder, "scan.json"))))
                ScanText = scan.RootElement.GetProperty("text").GetString();
            Photo = File.ReadAllBytes(Path.Combine(folder, "photo.png"));
            MapShown = false;
            MapHeight = MapTopDistance = null;
            MapShowsLocationMarker = false;
            MapMarkers.Clear();
            NavigationBarVisible = StatusBarVisible = true;
            Photos.Clear();
        }

        // The bridge's hook (AndroidJavaObject.Handler): one native call, answered as the phone does.
        public static object Answer(string className, string method, object[] args)
        {
            if (className == PlayerClass && method == "get:currentActivity") return new AndroidJavaObject(Activity);
            if (className != Activity)
            {
                Debug.Log("AndroidJava " + className + "." + method + ": no such native class on this phone");
                return null;
            }
            switch (method)
            {
                case "GetLocationFromNative":
                    CallBack(SDKObject, "BackLocationToUnity", LocationText());
                    break;
                case "GetAddressBookFromNative":
                    CallBack(SDKObject, "BackAddressBookToUnity", JsonSerializer.Serialize(Contacts, json));
                    break;
                case "OpenCameraAndScan":
                    CallBack(SDKObject, "BackDataToUnity", ScanText);
                    break;
                case "OpenCamera":
                    CallBack(CameraObject, "BackImagePathToUnity", TakePhoto());
                    break;
                case "IsShowMap":
                    MapShown = (bool)args[0];
                    if (MapShown)
                    {
                        MapHeight = (string)args[1];
                        MapTopDistance = (string)args[2];
                        AddMarkers((string)args[3]);
                        MapShowsLocationMarker = args.Length > 4 && (bool)args[4];
                    }
                    break;
                case "AddNearByMarkers":
                    AddMarkers((string)args[0]);
                    break;
                case "RemoveAllNearByMarkers":
                    MapMarkers.Clear();
                    break;
                case "RemoveNearByMarker":
                    MapMarkers.Remove((string)args[0]);
                    break;
                case "RemoveNearByMarkers":
                    foreach (string id in Ids((string)args[0])) MapMarkers.Remove(id);
                    break;
                case "ShowNavigationBar":
                    NavigationBarVisible = true;
                    break;
                case "HideNavigationBar":
                    NavigationBarVisible = false;
                    break;
                case "SetStatusBarVisible":
                    StatusBarVisible = (bool)args[0];
                    break;
                case "PayAli":
                    CallBack(SDKObject, "BackAliPayResultToUnity", PayCancelled);
                    break;
                case "PayWx":
                    CallBack(SDKObject, "BackWXPayResultToUnity", PayCancelled);
                    break;
                case "aliAuth":
                case "wxAuth":
                    // The sign-in sheet is closed unsigned: the native side reports nothing back.
                    Debug.Log("AndroidJava " + method + ": sign-in cancelled");
                    break;
                default:
                    Debug.Log("AndroidJava " + className + "." + method + ": not a native method of this app");
                    break;
            }
            return null;
        }

        // The native location text SDKManager.ParseLocation splits.
        static string LocationText()
        {
            Fix l = Location;
            return string.Join(",", l.latitude.ToString("R", System.Globalization.CultureInfo.InvariantCulture),
                l.longitude.ToString("R", System.Globalization.CultureInfo.InvariantCulture), l.provinceCode, l.cityCode, l.adCode, l.city);
        }

        // Writes the photo as a new file under persistentDataPath, as the camera saves a shot.
        static string TakePhoto()
        {
            string folder = Path.Combine(Application.persistentDataPath, "DCIM");
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "IMG_" + (Photos.Count + 1).ToString("D4") + ".png");
            File.WriteAllBytes(path, Photo);
            Photos.Add(path);
            return path;
        }

        // markers: a JSON array of marker objects, each with an "id".
        static void AddMarkers(string markers)
        {
            if (string.IsNullOrEmpty(markers)) return;
            using (JsonDocument doc = JsonDocument.Parse(markers))
                foreach (JsonElement m in doc.RootElement.EnumerateArray())
                {
                    JsonElement id = m.GetProperty("id");
                    MapMarkers[id.ValueKind == JsonValueKind.String ? id.GetString() : id.GetRawText()] = m.GetRawText();
                }
        }

        // ids: a JSON array of marker ids.
        static List<string> Ids(string ids)
        {
            List<string> list = new List<string>();
            using (JsonDocument doc = JsonDocument.Parse(ids))
                foreach (JsonElement id in doc.RootElement.EnumerateArray())
                    list.Add(id.ValueKind == JsonValueKind.String ? id.GetString() : id.GetRawText());
            return list;
        }

        // UnitySendMessage: the answer reaches the named object on the main loop, in a later frame.
        static void CallBack(string objectName, string method, string text)
        {
            StandIn.Post(() =>
            {
                GameObject target = GameObject.Find(objectName);
                if (target == null)
                {
                    Debug.LogWarning("UnitySendMessage: object " + objectName + " not found (" + method + ")");
                    return;
                }
                target.SendMessage(method, text);
            });
        }
    }
}
