using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace FENVALIX.Tests.UnityStandIn
{
    // The login state the app keeps through PlayerPrefsManager outlives the program (a file under persistentDataPath).
    [Collection("UnityEngine stand-in")]
    public class PlayerPrefsTests
    {
        [Fact]
        public void LoginStateKeptByPlayerPrefsManagerSurvivesARestart()
        {
            string saved = Environment.GetEnvironmentVariable("FENVALIX_DATA");
            string data = Path.Combine(Path.GetTempPath(), "fenvalix-prefs-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("FENVALIX_DATA", data);
            try
            {
                StandIn.Reset();
                PlayerPrefsManager.SetBoolean(PlayerPrefsManager.QC_AUTOMATIC_LOGIN, true);
                PlayerPrefsManager.SetString(PlayerPrefsManager.QC_AUTH_CODE, "token-1\tx");

                StandIn.Reset();

                Assert.True(PlayerPrefsManager.GetBoolean(PlayerPrefsManager.QC_AUTOMATIC_LOGIN));
                Assert.Equal("token-1\tx", PlayerPrefsManager.GetString(PlayerPrefsManager.QC_AUTH_CODE));
                Assert.Equal(0.5f, PlayerPrefsManager.GetFloat("never_set"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("FENVALIX_DATA", saved);
                StandIn.Reset();
                Directory.Delete(data, true);
            }
        }
    }
}
