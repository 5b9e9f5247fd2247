using System;
using System.IO;
using FENVALIX.Server;
using UnityEngine;
using Xunit;

namespace FENVALIX.Tests.Player
{
    /// <summary>The start as a new user sees it: from Main through the Player's loop, against the backend stand-in.</summary>
    public class StartTests
    {
        [Fact]
        public void FirstLaunchShowsTheGuideThenLoginWithCountriesAndItsEmptyAccountText()
        {
            string data = Path.Combine(Path.GetTempPath(), "fenvalix-start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(data);
            using (BackendServer server = BackendServer.Start(0))
            {
                Environment.SetEnvironmentVariable("FENVALIX_DATA", data);
                Environment.SetEnvironmentVariable("FENVALIX_SERVER", server.BaseUrl);
                StandIn.Reset();
                var player = new FENVALIX.Player.Player(TextWriter.Null);
                player.Start();
                player.Execute("wait 1");
                Assert.Contains("LayerUI/StartGuidePage(Clone)", player.Screen());

                player.Execute("tap LayerUI/StartGuidePage(Clone)/Jump");
                string login = player.Screen();
                Assert.Contains("LayerUI/QCLoginPage(Clone)", login);
                Assert.DoesNotContain("StartGuidePage", login);
                Assert.Contains("Dropdown/Label: +86", login);

                player.Execute("type LayerUI/QCLoginPage(Clone)/Center/PasswordInputText/PassWordInput secret1");
                player.Execute("tap LayerUI/QCLoginPage(Clone)/Center/LoginBtn");
                Assert.Contains("Center/RemainText: " + TextDataManager.Instance.GetText(17), player.Screen());
                Assert.True(PlayerPrefs.HasKey("qc_startup_guide"));
            }
        }
    }
}
