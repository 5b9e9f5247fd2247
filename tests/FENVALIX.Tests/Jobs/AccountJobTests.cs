using System.Collections.Generic;
using System.Text;
using FENVALIX.Server;
using UnityEngine;
using Xunit;
using Account = FENVALIX.Server.User;

namespace FENVALIX.Tests.Jobs
{
    /// <summary>
    /// Start-up, app shell and account jobs (jobs.md A1-A6, B1-B9), done through the Player's
    /// screens against the backend stand-in.
    /// </summary>
    public class AccountJobTests
    {
        const string Login = "LayerUI/QCLoginPage(Clone)/Center/";
        const string Home = "LayerUI/QCHomeUIPage(Clone)";
        const string Tabs = "Layernagation/NagationPage(Clone)/Down/";
        const string Phone = "13800138000";

        static Account Registered(AppSession app, string phone, string email, string password = "secret1")
        {
            lock (app.Server.Store) return app.Server.Store.NewUser(phone, phone.Length > 0 ? "86" : "", email, password);
        }

        static bool PasswordIs(AppSession app, Account user, string password)
        {
            lock (app.Server.Store) return user.pwdHash == Store.Hash(password);
        }

        // A1: the version file on the server differs from the app's own, so the update page shows
        // and its button opens the download page; with equal versions the app goes on to log in.
        [Fact]
        public void CheckUpdate_OffersTheDownloadWhenTheServerVersionDiffers()
        {
            using (var app = new AppSession())
            {
                Assert.DoesNotContain("/UpdatePage(Clone)", app.WaitFor("QCLoginPage(Clone)"));
                lock (app.Server.Store)
                    app.Server.Store.uploads["/base/version/Version.txt"] = new Upload { bytes = Encoding.UTF8.GetBytes("FENVALIX|1.0.1"), contentType = "text/plain" };
                app.Restart();
                app.WaitFor("LayerUI/UpdatePage(Clone)");
                app.Do("tap LayerUI/UpdatePage(Clone)/Image/SetPassword");
                Assert.Contains(StandIn.OpenedUrls, url => url.StartsWith("http"));
            }
        }

        // A2: the guide shows on the first start only; "Jump" leads to the login screen.
        [Fact]
        public void Guide_ShowsOnFirstStartOnly()
        {
            using (var app = new AppSession(guideSeen: false))
            {
                app.WaitFor("LayerUI/StartGuidePage(Clone)");
                app.Do("tap LayerUI/StartGuidePage(Clone)/Jump");
                app.WaitFor("LayerUI/QCLoginPage(Clone)");
                app.Restart();
                Assert.DoesNotContain("StartGuidePage(Clone)", app.WaitFor("LayerUI/QCLoginPage(Clone)"));
            }
        }

        // A3, A4: the app gets a device code from the server, and after a login a restart goes
        // straight to the home screen with the saved code.
        [Fact]
        public void AutoLogin_RestartKeepsTheUserLoggedIn()
        {
            using (var app = new AppSession())
            {
                Account user = app.LoginAsNewUser(Phone);
                app.Restart();
                app.WaitFor(Home);
                lock (app.Server.Store) Assert.Contains(app.Server.Store.sessions.Values, s => s.userId == user.userId);
            }
        }

        // A5: the bottom bar opens the root screens, each reached from every other, and stays under each.
        [Fact]
        public void Tabs_OpenTheRootScreens()
        {
            var screens = new Dictionary<string, string>
            {
                { "My", "LayerUI/MyPage(Clone)" }, { "Message", "LayerUI/MainMessagePage(Clone)" }, { "MyHome", Home },
                { "Friend", "LayerUI/QiFriendsPage(Clone)" }, { "Find", "LayerUI/FindMainPage(Clone)" },
            };
            // From the home screen every tab goes to every other once, pages not opened before first.
            string[] tabs = { "My", "Find", "My", "MyHome", "Find", "MyHome", "Friend", "My", "Friend", "Find", "Friend",
                "MyHome", "Message", "My", "Message", "Find", "Message", "Friend", "Message", "MyHome" };
            using (var app = new AppSession())
            {
                app.LoginAsNewUser(Phone);
                foreach (string tab in tabs)
                {
                    app.Do("tap " + Tabs + tab);
                    Assert.Contains("Layernagation/NagationPage(Clone)", app.WaitFor(screens[tab]));
                }
            }
        }

        // A6: a server error shows as a toast with the text of the error table, which fades away.
        [Fact]
        public void Toast_ShowsTheServerErrorAndFades()
        {
            using (var app = new AppSession())
            {
                app.Do("type " + Login + "UserInputText/UserNameInput " + Phone,
                       "type " + Login + "PasswordInputText/PassWordInput secret1",
                       "tap " + Login + "LoginBtn");
                app.WaitFor("账号不存在");
                app.Do("wait 4");
                Assert.DoesNotContain("账号不存在", app.Screen());
            }
        }

        // B1: the login screen checks its fields, a wrong password is refused, then the right one logs in.
        [Fact]
        public void PasswordLogin_ChecksTheFieldsAndOpensHome()
        {
            using (var app = new AppSession())
            {
                Account user = Registered(app, Phone, "");
                app.Do("type " + Login + "UserInputText/UserNameInput " + Phone, "tap " + Login + "LoginBtn");
                app.WaitFor("请输入密码");
                app.Do("type " + Login + "PasswordInputText/PassWordInput wrong11", "tap " + Login + "LoginBtn");
                app.WaitFor("密码错误");
                lock (app.Server.Store) Assert.DoesNotContain(app.Server.Store.sessions.Values, s => s.userId == user.userId);
                app.Do("type " + Login + "PasswordInputText/PassWordInput secret1", "tap " + Login + "LoginBtn");
                app.WaitFor(Home);
                lock (app.Server.Store) Assert.Contains(app.Server.Store.sessions.Values, s => s.userId == user.userId);
            }
        }

        // B2: log in with the SMS code the server sent to the phone.
        [Fact]
        public void CodeLogin_WithTheSmsCodeOpensHome()
        {
            using (var app = new AppSession())
            {
                Registered(app, Phone, "");
                const string page = "LayerUI/QCVerificationCodeLoginPage(Clone)/Center/";
                app.Do("tap " + Login + "VerificationCodeLoginBtn");
                app.WaitFor("QCVerificationCodeLoginPage(Clone)");
                app.Do("type " + page + "UserInputText/UserNameInput " + Phone, "tap " + page + "PasswordInputText/GetCodeBtn", "wait 1");
                app.Do("type " + page + "PasswordInputText/PassWordInput " + app.CodeSentTo(Phone), "tap " + page + "LoginBtn");
                app.WaitFor(Home);
            }
        }

        // B3: WeChat and QQ sign-in answer "cancelled" here: the loading popup goes and the user
        // stays on the login screen.
        [Fact]
        public void ThirdPartyLogin_CancelledLeavesTheLoginScreen()
        {
            var logs = new List<string>();
            Application.LogCallback log = (text, stack, type) => logs.Add(text);
            Application.logMessageReceived += log;
            try
            {
                using (var app = new AppSession())
                {
                    app.Do("tap LayerUI/QCLoginPage(Clone)/Bottom/WechatLoginBtn", "wait 0.5");
                    string screen = app.Screen();
                    Assert.Contains("LayerUI/QCLoginPage(Clone)", screen);
                    Assert.DoesNotContain("LoadingPage(Clone)", screen);
                    Assert.Contains(logs, l => l.Contains("cancel"));
                }
            }
            finally
            {
                Application.logMessageReceived -= log;
            }
        }

        // B4, B6: register by phone with the SMS code, after reading the user agreement. The SMS-login
        // and e-mail pages seen before take no part: the profile reply opens the house once.
        [Fact]
        public void PhoneRegistration_CreatesTheAccountAndOpensHome()
        {
            using (var app = new AppSession())
            {
                const string page = "LayerUI/QCTelRegistPage(Clone)/Center/";
                app.Do("tap " + Login + "VerificationCodeLoginBtn", "tap LayerUI/QCVerificationCodeLoginPage(Clone)/Center/CommonLoginBtn");
                app.Do("tap " + Login + "RegistBtn", "tap " + page + "Other/EmailRegistBtn");
                app.WaitFor("QCEmailRegistPage(Clone)");
                app.Do("tap LayerUI/QCEmailRegistPage(Clone)/Center/Other/TelRegistBtn");
                app.WaitFor("QCTelRegistPage(Clone)");
                app.Do("tap " + page + "Other/UserAgreementBtn");
                app.WaitFor("LayerPopup/UserAgreementPage(Clone)");
                app.Do("tap LayerPopup/UserAgreementPage(Clone)/GameObject/Back");
                Assert.DoesNotContain("UserAgreementPage(Clone)", app.Screen());
                app.Do("type " + page + "Tel/TelInput " + Phone, "tap " + page + "VerificationCode/GetCodeBtn", "wait 1");
                app.Do("type " + page + "VerificationCode/VerificationCodeInput " + app.CodeSentTo(Phone),
                       "type " + page + "SettingPassword/SettingPasswordInput secret1",
                       "type " + page + "ConfirmPassword/ConfirmPasswordInput secret1",
                       "tap " + page + "Other/RegistBtn");
                app.WaitFor("请勾选用户协议后继续");
                app.Do("tap " + page + "Other/UserAgreementToggle", "tap " + page + "Other/RegistBtn");
                app.WaitFor(Home);
                app.Do("wait 2");
                lock (app.Server.Store) Assert.NotNull(app.Server.Store.UserByMobile(Phone));
                Assert.True(app.Exceptions.Count == 0, string.Join("\n", app.Exceptions));
            }
        }

        // B5: register by e-mail with the code sent to the address.
        [Fact]
        public void EmailRegistration_CreatesTheAccountAndOpensHome()
        {
            using (var app = new AppSession())
            {
                const string mail = "anna@example.org";
                const string page = "LayerUI/QCEmailRegistPage(Clone)/Center/";
                app.Do("tap " + Login + "RegistBtn");
                app.WaitFor("QCTelRegistPage(Clone)");
                app.Do("tap LayerUI/QCTelRegistPage(Clone)/Center/Other/EmailRegistBtn");
                app.WaitFor("QCEmailRegistPage(Clone)");
                app.Do("type " + page + "Email/EmailInput " + mail, "tap " + page + "VerificationCode/GetCodeBtn", "wait 1");
                app.Do("type " + page + "VerificationCode/VerificationCodeInput " + app.CodeSentTo(mail),
                       "type " + page + "SettingPassword/SettingPasswordInput secret1",
                       "type " + page + "ConfirmPassword/ConfirmPasswordInput secret1",
                       "tap " + page + "Other/UserAgreementToggle",
                       "tap " + page + "Other/RegistBtn");
                app.WaitFor(Home);
                lock (app.Server.Store) Assert.NotNull(app.Server.Store.UserByEmail(mail));
            }
        }

        // B7: reset the password with the SMS code; the app says so and returns to the login screen.
        [Fact]
        public void PhonePasswordReset_ChangesThePassword()
        {
            using (var app = new AppSession())
            {
                Account user = Registered(app, Phone, "");
                const string page = "LayerUI/TelFixPasswordPage(Clone)/Center/";
                app.Do("tap " + Login + "ForgetPasswordBtn");
                app.WaitFor("ForgetPasswordPage(Clone)");
                app.Do("tap LayerUI/ForgetPasswordPage(Clone)/Center/TelBackBtn");
                app.WaitFor("TelFixPasswordPage(Clone)");
                app.Do("type " + page + "Tel/TelInput " + Phone, "tap " + page + "VerificationCode/GetCodeBtn", "wait 1");
                app.Do("type " + page + "VerificationCode/VerificationCodeInput " + app.CodeSentTo(Phone),
                       "type " + page + "SettingPassword/SettingPasswordInput newpass1",
                       "type " + page + "ConfirmPassword/ConfirmPasswordInput newpass1",
                       "tap " + page + "ConfirmTheChangeBtn");
                app.WaitFor("修改成功");
                app.WaitFor("LayerUI/QCLoginPage(Clone)");
                Assert.True(PasswordIs(app, user, "newpass1"));
            }
        }

        // B8: reset the password with the code sent by e-mail.
        [Fact]
        public void EmailPasswordReset_ChangesThePassword()
        {
            using (var app = new AppSession())
            {
                const string mail = "ben@example.org";
                Account user = Registered(app, "", mail);
                const string page = "LayerUI/EmailFixPasswordPage(Clone)/Center/";
                app.Do("tap " + Login + "ForgetPasswordBtn");
                app.WaitFor("ForgetPasswordPage(Clone)");
                app.Do("tap LayerUI/ForgetPasswordPage(Clone)/Center/EmailBackBtn");
                app.WaitFor("EmailFixPasswordPage(Clone)");
                app.Do("type " + page + "Email/TelInput " + mail, "tap " + page + "VerificationCode/GetCodeBtn", "wait 1");
                app.Do("type " + page + "VerificationCode/VerificationCodeInput " + app.CodeSentTo(mail),
                       "type " + page + "SettingPassword/SettingPasswordInput newpass1",
                       "type " + page + "ConfirmPassword/ConfirmPasswordInput newpass1",
                       "tap " + page + "ConfirmTheChangeBtn");
                app.WaitFor("修改成功");
                app.WaitFor("LayerUI/QCLoginPage(Clone)");
                Assert.True(PasswordIs(app, user, "newpass1"));
            }
        }

        // B9: log out from the settings; the server ends the session and a restart stays on login.
        [Fact]
        public void Logout_EndsTheSession()
        {
            using (var app = new AppSession())
            {
                Account user = app.LoginAsNewUser(Phone);
                app.Do("tap " + Tabs + "My");
                app.WaitFor("MyPage(Clone)");
                app.Do("tap LayerUI/MyPage(Clone)/Center/MySettingBtn");
                app.WaitFor("MySettingPage(Clone)");
                app.Do("tap LayerUI/MySettingPage(Clone)/Center/ExitBtn");
                app.WaitFor("IsLogOutPoPPage(Clone)");
                app.Do("tap LayerPopup/IsLogOutPoPPage(Clone)/Image/OkBtn");
                app.WaitFor("LayerUI/QCLoginPage(Clone)");
                lock (app.Server.Store) Assert.DoesNotContain(app.Server.Store.sessions.Values, s => s.userId == user.userId);
                app.Restart();
                app.Do("wait 1");
                Assert.DoesNotContain(Home, app.Screen());
            }
        }
    }
}
