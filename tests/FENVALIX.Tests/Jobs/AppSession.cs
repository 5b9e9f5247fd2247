using System;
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

        public AppSession(bool guideSeen = true)
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "fenvalix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            Server = BackendServer.Start(0);
            Environment.SetEnvironmentVariable("FENVALIX_DATA", DataFolder);
            Environment.SetEnvironmentVariable("FENVALIX_SERVER", Server.BaseUrl);
            StandIn.Reset();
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

        /// <summary>The last code the backend sent to this phone number or e-mail address.</summary>
        public string CodeSentTo(string to)
        {
            var sent = Server.Store.outbox.Where(o => o.to == to).ToList();
            Assert.NotEmpty(sent);
            return sent[sent.Count - 1].code;
        }

        public void Dispose()
        {
            StandIn.Reset();
            Server.Dispose();
        }
    }
}
