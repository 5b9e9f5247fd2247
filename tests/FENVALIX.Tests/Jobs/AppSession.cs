using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FENVALIX.Server;
using UnityEngine;
using Xunit;

namespace FENVALIX.Tests.Jobs
{
    /// <summary>
    /// The program as a person runs it: a fresh phone (data folder), the backend stand-in on a free
    /// loopback port, and the Player started from Main. Commands are the Player's own.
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
            Environment.SetEnvironmentVariable("FENVALIX_DATA", DataFolder);
            Environment.SetEnvironmentVariable("FENVALIX_SERVER", Server.BaseUrl);
            StandIn.Reset();
            onLog = (message, stack, type) => { if (type == LogType.Exception) Exceptions.Add(message + "\n" + stack); };
            Application.logMessageReceived += onLog;
            NewProcess();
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
            StandIn.Reset();
            NewProcess();
            new FENVALIX.Player.Player(TextWriter.Null).Start();
            Player.Execute("wait 0.5");
        }

        /// <summary>
        /// A phone starts the app in a new process; here runs share one, so the app proxy that
        /// AppProxy.instance keeps from an earlier run is forgotten (each run registers its own), and so are
        /// the house cameras, whose objects the earlier run's scene took with it, the picture cache (its
        /// folder is the earlier phone's, and the backends of earlier runs gave out the same paths), and the
        /// user's city.
        /// </summary>
        internal static void NewProcess()
        {
            typeof(TSingleton<ImageCacheManager>).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            typeof(TSingleton<UserDataManager>).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            typeof(AppProxy).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            typeof(HouseCameraManager).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        }

        public void Dispose()
        {
            Application.logMessageReceived -= onLog;
            StandIn.Reset();
            Server.Dispose();
        }
    }
}
