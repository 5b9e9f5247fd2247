using System;
using System.Collections.Generic;
using System.IO;
using RALNOZA.Core.Main;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

namespace FENVALIX.Tests.Views
{
    // The .view prefabs under 002_FENVALIX/Resources: each page and list cell finds its nodes in its own prefab.
    [Collection("UnityEngine stand-in")]
    public class ViewPrefabTests
    {
        // Every view name a caller shows through ui_show_view (PrivacyPolicy has no page class).
        static readonly string[] ShownViews =
        {
            "About", "AboutQCJ", "AccountsAndSecurity", "AddFriend", "AddFriendSearch", "AddressBookFriend",
            "AddressBookSearch", "BindTelAuthentication", "ChangeTel", "Chat", "CheckApply", "CheckUpdate", "City",
            "CommunityCreatCommunity", "CommunityCreatCommunityAndHouse", "CommunityCreatSuccess", "CommunityInfo",
            "CommunityNoCommunity", "CommunitySelectList", "CommunitySelectMap", "CommunityUploadHouseType",
            "CommunityYesHouseType", "ContactUs", "DToSelectFriend", "DToSelectSearch", "Debug", "DeleteFriend",
            "DemoShare", "DemoToSelectFriend", "DemoToSelectSearch", "EmailFixPassword", "FindMain", "ForgetPassword",
            "FourDCollection", "GdLocation", "GlobalPrompt", "Home", "HouseCollectionPOP", "HouseDetails",
            "HouseTypeCollection", "IDSetting", "IsDeletePop", "IsLogOutPoP", "IsSettingMyHomePop", "Loading",
            "MainMessage", "My", "MyAssets", "MyBindEmail", "MyBindTel", "MyCollection", "MyHomeSetting", "MyPlan",
            "MySetting", "Nagation", "NavMap", "NewFriendSearch", "NewQiFriend", "NewTelAuthentication",
            "OldTelAuthentication", "PayBindPhone", "PayEmailFindPassword", "PayFindPassword", "PayOrder",
            "PayPOPBindPhone", "PayPOPPasswordError", "PayPOPSetPassword", "PayPOPSetPasswordSucces",
            "PayPhoneFindPassword", "PayPhoneOrEmailFindPassword", "PayRechrage", "PaySetPassword", "PersonalData",
            "HouseTool", "QC4DDetails", "QC4DMessageDetails", "QCEmailRegist", "QCHomeModel", "QCHomeUI", "QCHouseTool", "QCLogin",
            "QCTelRegist", "QCVerificationCodeLogin", "QFamily", "QFourD", "QFriendData", "QFriendSet",
            "QRCodeAddFriend", "QiFriends", "ReceivePanel", "RemarkSet", "SavePanel", "Search", "SeleQFamily",
            "SelectCity", "SelectMessage", "SelectQFourD", "SettingName", "Share4DMessage", "ShareMessage", "SharePop",
            "ShareToSelectFriend", "ShareToSelectSearch", "StartGuide", "TelFixPassword", "Update", "UserAgreement",
            "UserHelp", "UserHelpDetails", "UserInfoPopup",
        };

        // Instantiates each prefab under a layer (Awake runs there) and collects what the engine logs as an
        // exception or error, and every complaint of the .view loader, per prefab. Awake of some pages reads
        // what the start-up prepares: the sqlite file it names (copied to a temp folder) and AppProxy.
        static List<string> OpenAll(IEnumerable<string> paths)
        {
            StandIn.Reset();
            string savedData = Environment.GetEnvironmentVariable("FENVALIX_DATA");
            string data = Path.Combine(Path.GetTempPath(), "fenvalix-views-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("FENVALIX_DATA", data);
            new AppConfigCommand().Execute(null);
            // A fresh UI manager, as at start-up: mediators of views an earlier test showed are gone.
            new RALNOZA.Manager.UI.QCUIManager();
            if (AppProxy.instance == null) QCFacade.Instance().RegisterProxy(new AppProxy("AppProxy"));
            var failures = new List<string>();
            string current = null;
            Application.LogCallback log = (condition, stackTrace, type) =>
            {
                if (current == null) return;
                if (type == LogType.Exception || type == LogType.Error || condition.Contains(".view"))
                    failures.Add(current + ": " + condition);
            };
            Application.logMessageReceived += log;
            try
            {
                Transform layer = GameObject.Find("UIRoot").transform;
                foreach (string path in paths)
                {
                    current = path;
                    GameObject prefab = Resources.Load<GameObject>(path);
                    if (prefab == null)
                    {
                        failures.Add(path + ": no prefab");
                        continue;
                    }
                    GameObject instance = Object.Instantiate(prefab, layer);
                    Object.Destroy(instance);
                }
            }
            finally
            {
                current = null;
                Application.logMessageReceived -= log;
                StandIn.Reset();
                Environment.SetEnvironmentVariable("FENVALIX_DATA", savedData);
                if (Directory.Exists(data)) Directory.Delete(data, true);
            }
            return failures;
        }

        [Fact]
        public void EveryShownViewFindsItsNodesInItsPrefab()
        {
            var paths = new List<string>();
            foreach (string view in ShownViews) paths.Add("Prefabs/" + view + "Page");

            List<string> failures = OpenAll(paths);

            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }

        [Fact]
        public void EveryListCellAndSubPageFindsItsNodesInItsPrefab()
        {
            // The cells, row cells and templates under Prefabs/<folder>/, and the QCHomeUI sub-pages.
            string prefabs = Path.Combine(StandIn.ResourcesRoot, "Prefabs");
            var paths = new List<string>();
            foreach (string dir in Directory.GetDirectories(prefabs))
                foreach (string file in Directory.GetFiles(dir, "*.view"))
                    paths.Add("Prefabs/" + Path.GetFileName(dir) + "/" + Path.GetFileNameWithoutExtension(file));
            paths.Sort(StringComparer.Ordinal);
            Assert.NotEmpty(paths);

            List<string> failures = OpenAll(paths);

            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }
    }
}
