using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FENVALIX.Server;
using RALNOZA.Core.Main;
using RALNOZA.Manager.UI;
using UnityEngine;
using Xunit;

namespace FENVALIX.Tests.Jobs
{
    /// <summary>
    /// The program as a person runs it: a fresh phone (data folder; location, contacts, scan and photo
    /// as the phone stand-in's made data has them), the backend stand-in on a free loopback port, and
    /// the Player started from Main. Commands are the Player's own.
    /// </summary>
    public sealed class AppSession : IDisposable
    {
        public readonly BackendServer Server;
        public readonly FENVALIX.Player.Player Player;
        public readonly string DataFolder;
        /// <summary>The exceptions the app logged in this session.</summary>
        public readonly List<string> Exceptions = new List<string>();
        readonly Application.LogCallback onLog;

        public AppSession(bool guideSeen = true)
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "fenvalix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            Server = BackendServer.Start(0);
            StandInDevice.Load(null);
            onLog = (message, stack, type) => { if (type == LogType.Exception) Exceptions.Add(message + "\n" + stack); };
            Application.logMessageReceived += onLog;
            NewProcess(Server.BaseUrl, DataFolder);
            if (guideSeen) PlayerPrefsManager.SetBoolean("qc_startup_guide", true);
            Player = new FENVALIX.Player.Player(TextWriter.Null);
            Player.Start();
            Player.Execute("wait 0.5");
        }

        public string Screen() { return Player.Screen(); }

        public void Do(params string[] commands)
        {
            foreach (string command in commands) Player.Execute(command);
        }

        /// <summary>Runs frames until the screen holds the text; fails with the screen if it never does.</summary>
        public string WaitFor(string text, float seconds = 5)
        {
            for (float waited = 0; waited < seconds; waited += 0.1f)
            {
                string screen = Player.Screen();
                if (screen.Contains(text)) return screen;
                Player.Execute("wait 0.1");
            }
            Assert.Fail("never shown: " + text + "\n" + Player.Screen());
            return null;
        }

        /// <summary>The APIs of the requests the app sends from now on, in order.</summary>
        public List<string> RecordRequests()
        {
            var sent = new List<string>();
            RALNOZA.Manager.Net.QCNetManager.instance.SetGetData += request => sent.Add(request.api);
            return sent;
        }

        /// <summary>Runs frames until the image at the path shows a picture of this width; fails if it never does.</summary>
        public void WaitForPicture(string path, int width)
        {
            int shown = 0;
            for (int i = 0; i < 50 && shown != width; i++)
            {
                Player.Execute("wait 0.1");
                var image = GameObject.Find("UIRoot").transform.Find(path).GetComponent<UnityEngine.UI.Image>();
                shown = image.sprite == null ? 0 : image.sprite.texture.width;
            }
            Assert.Equal(width, shown);
        }

        /// <summary>The last code the backend sent to this phone number or e-mail address.</summary>
        public string CodeSentTo(string to)
        {
            var sent = Server.Store.outbox.Where(o => o.to == to).ToList();
            Assert.NotEmpty(sent);
            return sent[sent.Count - 1].code;
        }

        /// <summary>
        /// Registers a user with this phone number and password in the backend and logs in with them
        /// on the login screen (the app must be on QCLogin); ends when the home screen shows with its
        /// bottom bar (the bar comes when the house has loaded).
        /// </summary>
        public FENVALIX.Server.User LoginAsNewUser(string phone = "13800000001", string password = "secret1")
        {
            FENVALIX.Server.User user;
            lock (Server.Store) user = Server.Store.NewUser(phone, "86", "", password);
            Do("type LayerUI/QCLoginPage(Clone)/Center/UserInputText/UserNameInput " + phone,
               "type LayerUI/QCLoginPage(Clone)/Center/PasswordInputText/PassWordInput " + password,
               "tap LayerUI/QCLoginPage(Clone)/Center/LoginBtn");
            WaitFor("LayerUI/QCHomeUIPage(Clone)");
            WaitFor("Layernagation/NagationPage(Clone)");
            return user;
        }

        /// <summary>
        /// Closes the app and starts it again on the same phone (data folder) and backend, as a person
        /// does; the commands of this session then act on the new run.
        /// </summary>
        public void Restart()
        {
            NewProcess(Server.BaseUrl, DataFolder);
            new FENVALIX.Player.Player(TextWriter.Null).Start();
            Player.Execute("wait 0.5");
        }

        static readonly string StartServer = Environment.GetEnvironmentVariable("FENVALIX_SERVER");
        static readonly string StartData = Environment.GetEnvironmentVariable("FENVALIX_DATA");

        /// <summary>
        /// A phone starts the app in a new process; here runs and test classes share one, so what an
        /// earlier one left is put back as a new process has it: the views' mediators, commands and
        /// proxies (a new UI manager drops them), the scene, the app proxy that AppProxy.instance keeps,
        /// the house cameras, the house view's state, the live-demo socket (an earlier backend's), the picture cache (its folder is the earlier phone's,
        /// and the backends of earlier runs gave out the same paths), the house type collection's first-reply flags, the server environment,
        /// the user's city, and FENVALIX_SERVER / FENVALIX_DATA (the given ones, or those the test process began with).
        /// </summary>
        internal static void NewProcess(string server = null, string data = null)
        {
            Environment.SetEnvironmentVariable("FENVALIX_SERVER", server ?? StartServer);
            Environment.SetEnvironmentVariable("FENVALIX_DATA", data ?? StartData);
            new QCUIManager();
            StandIn.Reset();
            var statics = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
            typeof(TSingleton<ImageCacheManager>).GetField("_instance", statics).SetValue(null, null);
            typeof(TSingleton<UserDataManager>).GetField("_instance", statics).SetValue(null, null);
            typeof(AppProxy).GetField("_instance", statics).SetValue(null, null);
            typeof(HouseCameraManager).GetField("_instance", statics).SetValue(null, null);
            typeof(HouseModelController).GetField("_instance", statics).SetValue(null, null);
            typeof(SocketMessageHandler).GetField("_instance", statics).SetValue(null, null);
            typeof(HouseTypeCollectionCommand).GetField("_isInitRequst", statics).SetValue(null, true);
            typeof(HouseTypeCollectionCommand).GetField("flag", statics).SetValue(null, false);
            typeof(QC4DMessageDetailsCommand).GetField("isOpen", statics).SetValue(null, false);
            QCConfig.currentEnvironment = default(QCDefaults.ENVIRONMENT_TYPE);
        }

        public void Dispose()
        {
            Application.logMessageReceived -= onLog;
            NewProcess();
            StandInDevice.Load(null);
            Server.Dispose();
        }
    }
}
