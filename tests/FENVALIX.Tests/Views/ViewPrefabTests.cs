using System;
using System.Collections.Generic;
using FENVALIX.Tests.Jobs;
using RALNOZA.Core.Main;
using UnityEngine;
using Xunit;

namespace FENVALIX.Tests.Views
{
    // Every view a caller shows through ui_show_view opens on the running program and finds its nodes in its prefab.
    [Collection("UnityEngine stand-in")]
    public class ViewPrefabTests
    {
        // Every view name a caller shows through ui_show_view.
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
            "PayPhoneFindPassword", "PayPhoneOrEmailFindPassword", "PayRechrage", "PaySetPassword", "PersonalData", "PrivacyPolicy",
            "HouseTool", "QC4DDetails", "QC4DMessageDetails", "QCEmailRegist", "QCHomeModel", "QCHomeUI", "QCHouseTool",
            "QCTelRegist", "QCVerificationCodeLogin", "QFamily", "QFourD", "QFriendData", "QFriendSet",
            "QRCodeAddFriend", "QiFriends", "ReceivePanel", "RemarkSet", "SavePanel", "Search", "SeleQFamily",
            "SelectCity", "SelectMessage", "SelectQFourD", "SettingName", "Share4DMessage", "ShareMessage", "SharePop",
            "ShareToSelectFriend", "ShareToSelectSearch", "StartGuide", "TelFixPassword", "Update", "UserAgreement",
            "UserHelp", "UserHelpDetails", "UserInfoPopup",
        };

        // The layer a caller names where it is not LayerUI (a view shown on another layer hides the views there).
        static readonly Dictionary<string, string> Layers = new Dictionary<string, string>
        {
            { "GlobalPrompt", "LayerTop" }, { "Debug", "LayerDebug" }, { "Nagation", "Layernagation" },
            { "CheckUpdate", "Layerupdate" }, { "QCHomeModel", "LayerContent" }, { "QCHouseTool", "LayerBackground" },
            { "AddressBookSearch", "LayerPopup" }, { "City", "LayerPopup" }, { "DToSelectSearch", "LayerPopup" },
            { "DeleteFriend", "LayerPopup" }, { "DemoShare", "LayerPopup" }, { "IsLogOutPoP", "LayerPopup" },
            { "Loading", "LayerPopup" }, { "NewFriendSearch", "LayerPopup" }, { "PayOrder", "LayerPopup" },
            { "QRCodeAddFriend", "LayerPopup" }, { "Search", "LayerPopup" }, { "UserAgreement", "LayerPopup" },
            { "UserInfoPopup", "LayerPopup" }, { "ShareToSelectSearch", "LayerPopup" },
        };

        // Views whose command, mediator or page reads the data its caller passes in the UIViewVO: a plain made value.
        static readonly Dictionary<string, Func<object>> Data = new Dictionary<string, Func<object>>
        {
            { "BindTelAuthentication", () => new SendTelNewsVO { AreaCode = "86", mobile = "13800000002" } },
            { "ChangeTel", () => "123456" },
            { "CheckApply", () => new SendQRCodeResultVO { userId = "9001", appId = 1, content = "" } },
            { "CommunitySelectList", () => "北京市" },
            { "CommunityYesHouseType", () => new CommunityListData("小区", "", 0, "1", "北京市", "", 116.40, 39.90, null) },
            { "GdLocation", () => "116.40,39.90" },
            { "NavMap", () => "116.40,39.90" },
            { "NewTelAuthentication", () => new FixBindMobileVO { areaCode = "86", mobile = "13800000002", verificationCode = "123456" } },
            { "SavePanel", () => "http://127.0.0.1/share" },
        };

        // QCLogin is left out of the loop: the session opens it at start-up and logs in through it.
        // Logged in, each view is shown through the app's own ui_show_view and given a few frames (Awake, Start,
        // first Updates); every exception or error logged meanwhile from the view's own page, mediator, command
        // or proxy, and every complaint of the .view loader or of the UI manager about a missing prefab or page,
        // is kept against the view.
        [Fact]
        public void EveryShownViewOpensOnTheRunningProgram()
        {
            var failures = new List<string>();
            string current = null;
            Application.LogCallback log = (condition, stackTrace, type) =>
            {
                if (current == null) return;
                string text = condition + "\n" + stackTrace;
                bool own = System.Text.RegularExpressions.Regex.IsMatch(text, @"\b" + current + @"(Page|Mediator|Command|Proxy)\b");
                if (((type == LogType.Exception || type == LogType.Error) && own) || condition.Contains(".view")
                    || condition.StartsWith("QCUIManager: view"))
                    failures.Add(current + ": " + condition);
            };
            using (var app = new AppSession())
            {
                app.LoginAsNewUser();
                Application.logMessageReceived += log;
                try
                {
                    foreach (string view in ShownViews)
                    {
                        current = view;
                        string layer;
                        Func<object> data;
                        Layers.TryGetValue(view, out layer);
                        try
                        {
                            if (Data.TryGetValue(view, out data))
                                QCFacade.Instance().SendNotification("ui_show_view_data", new UIViewVO(view, layer ?? "LayerUI", data()));
                            else QCFacade.Instance().SendNotification("ui_show_view", view, layer);
                        }
                        catch (Exception e) { failures.Add(view + ": " + e); }
                        app.Player.RunFrames(3);
                        // A page or popup is closed again, as its user leaves it, so the next view does not open over it.
                        try
                        {
                            if (layer == null || layer == "LayerPopup")
                                QCFacade.Instance().SendNotification("ui_remove_view", view, layer ?? "LayerUI");
                        }
                        catch (Exception e) { failures.Add(view + " closing: " + e); }
                    }
                }
                finally
                {
                    current = null;
                    Application.logMessageReceived -= log;
                }
            }
            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }
    }
}
