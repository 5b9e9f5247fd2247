using FENVALIX.Server;
using Xunit;

namespace FENVALIX.Tests.Jobs
{
    /// <summary>
    /// The profile, account-security and settings jobs (C) and the wallet and payment jobs (I),
    /// driven from the Player's start with a user logged in through the login page.
    /// </summary>
    public class ProfileJobTests
    {
        private const string Password = "secret1";
        private const string Mobile = "13800138200";

        /// <summary>
        /// Like AppSession.LoginAsNewUser, for the users it does not make: one with an e-mail (and no
        /// phone when <paramref name="mobile"/> is empty, logging in by e-mail), or one that
        /// <paramref name="setUp"/> changes on the backend before the login.
        /// </summary>
        private static FENVALIX.Server.User Login(AppSession app, string mobile = Mobile, string email = null, System.Action<FENVALIX.Server.User> setUp = null)
        {
            FENVALIX.Server.User me;
            lock (app.Server.Store)
            {
                me = app.Server.Store.NewUser(mobile, mobile.Length > 0 ? "86" : "", email, Password);
                if (setUp != null) setUp(me);
            }
            if (mobile.Length == 0) app.Do("select LayerUI/QCLoginPage(Clone)/Center/UserInputText/Dropdown 3");
            app.Do("type LayerUI/QCLoginPage(Clone)/Center/UserInputText/UserNameInput " + (mobile.Length > 0 ? mobile : email),
                "type LayerUI/QCLoginPage(Clone)/Center/PasswordInputText/PassWordInput " + Password,
                "tap LayerUI/QCLoginPage(Clone)/Center/LoginBtn");
            app.WaitFor("Layernagation/NagationPage(Clone)", 10);
            return me;
        }

        /// <summary>The code the backend sends to the phone or address, once it has arrived.</summary>
        private static string CodeFor(AppSession app, string to)
        {
            Until(app, () => app.Server.Store.outbox.Exists(o => o.to == to));
            return app.CodeSentTo(to);
        }

        /// <summary>Runs frames until the backend's state meets the condition, at most 5 seconds.</summary>
        private static void Until(AppSession app, System.Func<bool> condition)
        {
            for (int i = 0; i < 50; i++)
            {
                lock (app.Server.Store) if (condition()) return;
                app.Do("wait 0.1");
            }
        }

        /// <summary>Coins arrive only through the test's own call on the backend it started.</summary>
        private static void Credit(AppSession app, FENVALIX.Server.User me, string amount)
        {
            lock (app.Server.Store) app.Server.Store.AddBill(me, 1, double.Parse(amount, System.Globalization.CultureInfo.InvariantCulture));
        }

        private const string My = "LayerUI/MyPage(Clone)/";
        private const string Security = "LayerUI/AccountsAndSecurityPage(Clone)/Center/";

        /// <summary>Opens the My tab once the home screen has finished loading.</summary>
        private static void OpenMy(AppSession app)
        {
            for (int i = 0; i < 50 && app.Screen().Contains("LoadingPage(Clone)"); i++) app.Do("wait 0.1");
            app.Do("tap Layernagation/NagationPage(Clone)/Down/My");
            app.WaitFor("LayerUI/MyPage(Clone)");
        }

        private static void OpenAccountSettings(AppSession app)
        {
            OpenMy(app);
            app.Do("tap " + My + "Center/MySettingBtn", "tap LayerUI/MySettingPage(Clone)/Center/UserSettingBtn");
            app.WaitFor("LayerUI/IDSettingPage(Clone)");
        }

        // C1: the My tab shows the nickname, and "not set" for the address of a user without a home.
        [Fact]
        public void Profile_ShowsMyNicknameAndUnsetAddress()
        {
            using (var app = new AppSession())
            {
                FENVALIX.Server.User me = app.LoginAsNewUser(Mobile, Password);
                OpenMy(app);
                string screen = app.Screen();
                Assert.Contains("MyPage(Clone)/Top/Name: " + me.nickName, screen);
                Assert.Contains("MyPage(Clone)/Top/Address: 未设置", screen);
            }
        }

        // C2: tapping the photo takes a picture on the phone, uploads it and sets it as my avatar.
        [Fact]
        public void Avatar_UploadsThePhotoAndSetsItOnTheProfile()
        {
            using (var app = new AppSession())
            {
                FENVALIX.Server.User me = app.LoginAsNewUser(Mobile, Password);
                OpenMy(app);
                app.Do("tap " + My + "Top/arrow");
                app.WaitFor("LayerUI/PersonalDataPage(Clone)");
                app.Do("tap LayerUI/PersonalDataPage(Clone)/Center/PersonPhotoBtn");
                Until(app, () => me.avatar.Length > 0);
                lock (app.Server.Store)
                {
                    Assert.StartsWith("/portrait/", me.avatar);
                    Assert.True(app.Server.Store.uploads.ContainsKey(me.avatar));
                }
                // Both pages then show the picture fetched back from the backend (the 8x8 photo, not the 48x48 preview).
                app.Do("tap LayerUI/PersonalDataPage(Clone)/Top/BackBtn");
                app.WaitForPicture(My + "Top/AvatarBackGround/Avatar", 8);
                app.Do("tap " + My + "Top/arrow");
                app.WaitForPicture("LayerUI/PersonalDataPage(Clone)/Center/PersonPhotoBtn/Avatar", 8);
            }
        }

        // C3: a new nickname is saved on the server and shown on the profile page.
        [Fact]
        public void Nickname_IsChangedOnTheServerAndShown()
        {
            using (var app = new AppSession())
            {
                FENVALIX.Server.User me = app.LoginAsNewUser(Mobile, Password);
                OpenMy(app);
                app.Do("tap " + My + "Top/arrow", "tap LayerUI/PersonalDataPage(Clone)/Center/MyNickNameBtn");
                app.WaitFor("LayerUI/SettingNamePage(Clone)");
                app.Do("type LayerUI/SettingNamePage(Clone)/Center/SettingName/NicknameInput Alice",
                    "tap LayerUI/SettingNamePage(Clone)/Top/OKBtn");
                app.WaitFor("PersonalDataPage(Clone)/Center/MyNickNameBtn/NickName: Alice");
                lock (app.Server.Store) Assert.Equal("Alice", me.nickName);
            }
        }

        // C4: the account page shows the bound phone and offers to bind the missing e-mail.
        [Fact]
        public void AccountSettings_ShowTheBoundPhoneAndTheMissingEmail()
        {
            using (var app = new AppSession())
            {
                app.LoginAsNewUser(Mobile, Password);
                OpenAccountSettings(app);
                string screen = app.Screen();
                Assert.Contains("BindTelBtn/TelNumText: " + Mobile, screen);
                Assert.Contains("BindEmailBtn/BindEmailText: 未绑定邮箱", screen);
            }
        }

        // C5: a user registered by e-mail binds a phone with the code sent to it.
        [Fact]
        public void BindPhone_BindsTheNumberWithItsCode()
        {
            using (var app = new AppSession())
            {
                FENVALIX.Server.User me = Login(app, "", "me@mail.example");
                OpenAccountSettings(app);
                app.Do("tap LayerUI/IDSettingPage(Clone)/Center/BindTelBtn",
                    "type LayerUI/MyBindTelPage(Clone)/Center/GameObject/TelInput 13900139000",
                    "tap LayerUI/MyBindTelPage(Clone)/Center/NextBtn");
                app.WaitFor("LayerUI/BindTelAuthenticationPage(Clone)");
                app.Do("tap LayerUI/BindTelAuthenticationPage(Clone)/Center/GetVerificationCode");
                app.Do("type LayerUI/BindTelAuthenticationPage(Clone)/Center/InputField " + CodeFor(app, "13900139000"),
                    "tap LayerUI/BindTelAuthenticationPage(Clone)/Center/NextBtn");
                app.WaitFor("BindTelBtn/TelNumText: 13900139000");
                lock (app.Server.Store) Assert.Equal("13900139000", me.mobile);
            }
        }

        // C6: an e-mail address is bound with the code sent to it.
        [Fact]
        public void BindEmail_BindsTheAddressWithItsCode()
        {
            using (var app = new AppSession())
            {
                FENVALIX.Server.User me = app.LoginAsNewUser(Mobile, Password);
                OpenAccountSettings(app);
                const string page = "LayerUI/MyBindEmailPage(Clone)/Center/";
                app.Do("tap LayerUI/IDSettingPage(Clone)/Center/BindEmailBtn",
                    "type " + page + "EmailAddress/EmailAddressInput me@mail.example",
                    "tap " + page + "EmailAddress/GetCodeBtn");
                app.Do("type " + page + "VerificadeCode/VerificadeCodeInput " + CodeFor(app, "me@mail.example"), "tap " + page + "BindBtn");
                app.WaitFor("BindEmailBtn/EmailText: me@mail.example");
                lock (app.Server.Store) Assert.Equal("me@mail.example", me.email);
            }
        }

        // C7: the bound phone is changed after codes to the old and to the new number.
        [Fact]
        public void ChangePhone_MovesTheAccountToTheNewNumber()
        {
            using (var app = new AppSession())
            {
                FENVALIX.Server.User me = app.LoginAsNewUser(Mobile, Password);
                OpenAccountSettings(app);
                app.Do("tap LayerUI/IDSettingPage(Clone)/Center/BindTelBtn/FixTelBtn",
                    "tap " + Security + "FixBindTel/BindTelVerificationBtn",
                    "tap LayerUI/OldTelAuthenticationPage(Clone)/Center/GetVerificationCode");
                app.Do("type LayerUI/OldTelAuthenticationPage(Clone)/Center/InputField " + CodeFor(app, Mobile),
                    "tap LayerUI/OldTelAuthenticationPage(Clone)/Center/NextBtn");
                app.WaitFor("LayerUI/ChangeTelPage(Clone)");
                app.Do("type LayerUI/ChangeTelPage(Clone)/Center/Tel/TelInput 13700137000", "tap LayerUI/ChangeTelPage(Clone)/Center/NextBtn",
                    "tap LayerUI/NewTelAuthenticationPage(Clone)/Center/GetVerificationCode");
                app.Do("type LayerUI/NewTelAuthenticationPage(Clone)/Center/InputField " + CodeFor(app, "13700137000"),
                    "tap LayerUI/NewTelAuthenticationPage(Clone)/Center/NextBtn");
                app.WaitFor("修改手机号成功");
                lock (app.Server.Store) Assert.Equal("13700137000", me.mobile);
            }
        }

        // C8: the bound e-mail is replaced by a new address confirmed with its code.
        [Fact]
        public void ChangeEmail_BindsTheNewAddress()
        {
            using (var app = new AppSession())
            {
                FENVALIX.Server.User me = Login(app, Mobile, "old@mail.example");
                OpenAccountSettings(app);
                const string form = Security + "FixBindEmail/";
                app.Do("tap LayerUI/IDSettingPage(Clone)/Center/BindEmailBtn/FixEmailBtn",
                    "type " + form + "Email/NewEmailInput new@mail.example", "tap " + form + "Verification/GetCodeBtn");
                app.Do("type " + form + "Verification/NewEmailVerificationInput " + CodeFor(app, "new@mail.example"), "tap " + form + "NextBtn");
                app.WaitFor("FixBindEmail/TelNum: new@mail.example");
                lock (app.Server.Store) Assert.Equal("new@mail.example", me.email);
                app.WaitFor(form.Substring(8) + "Email/NewEmailInput []");
            }
        }

        // C9: a new login password is set with the SMS code; the app then asks to log in again.
        [Fact]
        public void ChangeLoginPassword_SetsItAndReturnsToLogin()
        {
            using (var app = new AppSession())
            {
                FENVALIX.Server.User me = app.LoginAsNewUser(Mobile, Password);
                OpenAccountSettings(app);
                const string form = Security + "FixLoginPassword/";
                app.Do("tap LayerUI/IDSettingPage(Clone)/Center/BindTelBtn/FixTelBtn", "tap " + Security + "Nav/FixLoginPasswordBtn",
                    "tap " + form + "VerificationCode/GetVerificationCode");
                app.Do("type " + form + "VerificationCode/InputField " + CodeFor(app, Mobile),
                    "type " + form + "NewPassword/InputField newpass1", "tap " + form + "OKBtn");
                app.WaitFor("LayerUI/QCLoginPage(Clone)");
                lock (app.Server.Store) Assert.Equal(Store.Hash("newpass1"), me.pwdHash);
            }
        }

        // C10: the payment password is changed with the SMS code.
        [Fact]
        public void ChangePayPassword_SetsItWithTheSmsCode()
        {
            using (var app = new AppSession())
            {
                FENVALIX.Server.User me = app.LoginAsNewUser(Mobile, Password);
                OpenAccountSettings(app);
                const string form = Security + "FixPayPassword/";
                app.Do("tap LayerUI/IDSettingPage(Clone)/Center/BindTelBtn/FixTelBtn", "tap " + Security + "Nav/FixPayPasswordBtn",
                    "tap " + form + "VerificationCode/GetCodeBtn");
                app.Do("type " + form + "VerificationCode/InputField " + CodeFor(app, Mobile),
                    "type " + form + "NewPassword/InputField 654321", "tap " + form + "OKBtn");
                app.WaitFor("支付密码修改成功");
                lock (app.Server.Store) Assert.Equal(Store.Hash("654321"), me.payPwdHash);
                app.WaitFor(form.Substring(8) + "NewPassword/InputField []");
                Assert.Contains(form.Substring(8) + "VerificationCode/InputField []", app.Screen());
            }
        }

        // C11: settings lead to About, its privacy policy and the company page; unfinished entries say so; Service opens Contact us.
        [Fact]
        public void Settings_OpenAboutAndContactAndFlagUnfinishedEntries()
        {
            using (var app = new AppSession())
            {
                app.LoginAsNewUser(Mobile, Password);
                OpenMy(app);
                app.Do("tap " + My + "Center/MySettingBtn", "tap LayerUI/MySettingPage(Clone)/Center/CommonSettingBtn");
                app.WaitFor("此功能暂未开放");
                app.Do("tap LayerUI/MySettingPage(Clone)/Center/AboutBtn", "tap LayerUI/AboutPage(Clone)/Center/PrivacyPolicyBtn");
                app.WaitFor("LayerUI/PrivacyPolicyPage(Clone)");
                app.Do("tap LayerUI/PrivacyPolicyPage(Clone)/GameObject/Back", "tap LayerUI/AboutPage(Clone)/Center/AboutQCJBtn");
                app.WaitFor("LayerUI/AboutQCJPage(Clone)");
                app.Do("tap LayerUI/AboutQCJPage(Clone)/Top/BackBtn");
                app.WaitFor("LayerUI/AboutPage(Clone)");
                app.Do("tap LayerUI/AboutPage(Clone)/Top/BackBtn", "tap LayerUI/MySettingPage(Clone)/Top/BackBtn");
                app.WaitFor("LayerUI/MyPage(Clone)");
                app.Do("tap " + My + "Center/ServiceBtn");
                app.WaitFor("LayerUI/ContactUsPage(Clone)");
            }
        }

        // C12: a help question opens its answer from the app's text table.
        [Fact]
        public void Help_ShowsTheAnswerToTheChosenQuestion()
        {
            using (var app = new AppSession())
            {
                app.LoginAsNewUser(Mobile, Password);
                OpenMy(app);
                app.Do("tap " + My + "Center/UserHelpBtn", "tap LayerUI/UserHelpPage(Clone)/Center/question5");
                string answer = TextDataManager.Instance.GetText(85004);
                Assert.False(string.IsNullOrEmpty(answer));
                app.WaitFor("UserHelpDetailsPage(Clone)/Center/Text: " + answer);
            }
        }

        // C13: with a home set, Nav shows the native map with one marker at the home; back hides it.
        [Fact]
        public void HomeMap_ShowsTheHomeOnTheNativeMap()
        {
            using (var app = new AppSession())
            {
                FENVALIX.Server.Village village = null;
                Login(app, Mobile, null, me =>
                {
                    FENVALIX.Server.House house = app.Server.Store.houses[0];
                    village = app.Server.Store.VillageById(house.villageId);
                    app.Server.Store.homeHouses.Add(new HomeHouse { id = app.Server.Store.NextId(), houseId = house.houseId, ownerId = me.userId });
                    me.homeHouseId = app.Server.Store.homeHouses[0].id;
                });
                OpenMy(app);
                app.Do("tap " + My + "Top/Nav");
                app.WaitFor("LayerUI/NavMapPage(Clone)");
                Assert.True(UnityEngine.StandInDevice.MapShown);
                Assert.Contains(UnityEngine.StandInDevice.MapMarkers.Values, m => m.Contains(village.latitude.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                app.Do("tap LayerUI/NavMapPage(Clone)/Top/BackBtn");
                Assert.False(UnityEngine.StandInDevice.MapShown);
            }
        }

        // I1: the assets page shows the balance and the newest page of bills; pulling the list up past its
        // last bill and letting go loads the next page, which holds the bill of the first coins that came in,
        // below the first page's twenty.
        [Fact]
        public void Assets_ShowTheBalanceAndTheBills()
        {
            using (var app = new AppSession())
            {
                FENVALIX.Server.User me = app.LoginAsNewUser(Mobile, Password);
                Credit(app, me, "50");
                for (int i = 0; i < 10; i++)
                {
                    Credit(app, me, "2");
                    lock (app.Server.Store) app.Server.Store.AddBill(me, 2, -2);
                }
                OpenMy(app);
                app.Do("tap " + My + "Center/MyAssetsBtn");
                string screen = app.WaitFor("BillItem(Clone)/Money: 2");
                Assert.Contains("MyAssetsPage(Clone)/Top/MoneyText: 50", screen);
                Assert.DoesNotContain("BillItem(Clone)/Money: 50", screen);
                const string list = "LayerUI/MyAssetsPage(Clone)/Center/BillList/Scroll View";
                app.Do("drag " + list + " 0 1600", "drag " + list + " 0 300", "wait 1");
                screen = app.Screen();
                Assert.Contains("BillItem(Clone)/Money: 50", screen);
                Assert.Equal(21, System.Text.RegularExpressions.Regex.Matches(screen, @"BillItem\(Clone\)/Money: ").Count);
            }
        }

        // I2: a recharge by Alipay is ordered from the server; the phone's pay answers unpaid and no coins arrive.
        [Fact]
        public void Recharge_IsOrderedButLeftUnpaid()
        {
            using (var app = new AppSession())
            {
                FENVALIX.Server.User me = app.LoginAsNewUser(Mobile, Password);
                OpenMy(app);
                app.Do("tap " + My + "Center/MyAssetsBtn", "tap LayerUI/MyAssetsPage(Clone)/Center/RechargeBtn");
                const string page = "LayerUI/PayRechragePage(Clone)/Bottom/";
                app.WaitFor("RechargeTemplate/30/QCB: 300琦创币");
                app.Do("tap " + page + "RechargeTemplate/30", "tap " + page + "RechargeMode/ZFB/Toggle", "tap " + page + "ConfirmBtn");
                Until(app, () => app.Server.Store.recharges.Count > 0);
                lock (app.Server.Store)
                {
                    Recharge recharge = Assert.Single(app.Server.Store.recharges);
                    Assert.Equal(("2", "1", "UNPAID"), (recharge.templateId, recharge.tradeType, recharge.state));
                    Assert.Equal(0, me.amount);
                }
                Assert.Contains("PayRechragePage(Clone)/Top/PaymentAmount: 0", app.Screen());
            }
        }

        private const string PayOrder = "LayerPopup/PayOrderPage(Clone)/";

        /// <summary>
        /// Gives me 50 coins and an unpaid download order of 30, and opens its payment from My → My order.
        /// </summary>
        private static FENVALIX.Server.Order OpenPayment(AppSession app, FENVALIX.Server.User me)
        {
            Credit(app, me, "50");
            FENVALIX.Server.Order order;
            lock (app.Server.Store)
            {
                order = new FENVALIX.Server.Order
                {
                    orderId = app.Server.Store.NextId(), orderNo = "20261214000001", userId = me.userId, houseId = app.Server.Store.houses[0].houseId,
                    createTime = Store.Now(), orderType = 2, orderStatus = 0, payAmount = 30,
                };
                app.Server.Store.orders.Add(order);
            }
            OpenMy(app);
            app.Do("tap " + My + "Center/MyOrderBtn");
            app.WaitFor("House/Statas/StateText: 待支付");
            app.Do("tap LayerUI/MyPlanPage(Clone)/Down/Viewport/Container/House/Statas");
            app.WaitFor("PayOrderPage(Clone)/GameObject/BalanceAmount: 50");
            return order;
        }

        private static void AssertPaid(AppSession app, FENVALIX.Server.User me, FENVALIX.Server.Order order)
        {
            Until(app, () => order.orderStatus != 0);
            lock (app.Server.Store)
            {
                Assert.Equal(3, order.orderStatus);
                Assert.Equal(20, me.amount);
            }
        }

        // I3: the sixth digit of the payment password pays the order from the balance.
        [Fact]
        public void PayOrder_PaysFromTheBalanceWithThePaymentPassword()
        {
            using (var app = new AppSession())
            {
                FENVALIX.Server.User me = Login(app, Mobile, null, u => u.payPwdHash = Store.Hash("123456"));
                FENVALIX.Server.Order order = OpenPayment(app, me);
                app.Do("type " + PayOrder + "InputPassword/PasswordBox/InputField 123456");
                AssertPaid(app, me, order);
                app.WaitFor("LayerUI/MyPlanPage(Clone)");
            }
        }

        // I4: without a payment password the payment asks for one; once set, the payment starts again.
        [Fact]
        public void PayOrder_SetsTheFirstPaymentPassword()
        {
            using (var app = new AppSession())
            {
                FENVALIX.Server.User me = app.LoginAsNewUser(Mobile, Password);
                OpenPayment(app, me);
                app.Do("type " + PayOrder + "InputPassword/PasswordBox/InputField 123456");
                app.WaitFor("LayerPopup/PayPOPSetPasswordPage(Clone)");
                const string page = "LayerUI/PaySetPasswordPage(Clone)/Center/";
                app.Do("tap LayerPopup/PayPOPSetPasswordPage(Clone)/Image/SetPassword",
                    "type " + page + "Image/PayPassword/InputField 123456", "type " + page + "Image/PayAgainPassword/InputField 123456",
                    "tap " + page + "Confirm");
                app.WaitFor("设置支付密码成功");
                lock (app.Server.Store) Assert.Equal(Store.Hash("123456"), me.payPwdHash);
                app.WaitFor("PayOrderPage(Clone)/InputPassword/PasswordBox/InputField []");
            }
        }

        // I5: a user without a phone binds one from the payment, which then starts again; the app
        // knows the phone at once (I6 by phone).
        [Fact]
        public void PayOrder_BindsAPhoneWhenNoneIsBound()
        {
            using (var app = new AppSession())
            {
                FENVALIX.Server.User me = Login(app, "", "me@mail.example", u => u.payPwdHash = Store.Hash("123456"));
                OpenPayment(app, me);
                app.Do("type " + PayOrder + "InputPassword/PasswordBox/InputField 123456");
                app.WaitFor("LayerPopup/PayPOPBindPhonePage(Clone)");
                const string page = "LayerUI/PayBindPhonePage(Clone)/Center/";
                app.Do("tap LayerPopup/PayPOPBindPhonePage(Clone)/Image/BindPhone",
                    "type " + page + "Tel/TelInput 13900139000", "tap " + page + "Code/GetVerificationCode");
                app.Do("type " + page + "Code/VerificationCodeInput " + CodeFor(app, "13900139000"), "tap " + page + "Confirm");
                app.WaitFor("PayOrderPage(Clone)/InputPassword/PasswordBox/InputField []");
                lock (app.Server.Store) Assert.Equal("13900139000", me.mobile);
                RetrievePayPassword(app, "PhoneFind");
                app.WaitFor("LayerUI/PayPhoneFindPasswordPage(Clone)");
            }
        }

        /// <summary>A wrong payment password, then "retrieve password" and the way chosen (PhoneFind or EmailFind).</summary>
        private static void RetrievePayPassword(AppSession app, string way)
        {
            app.Do("type " + PayOrder + "InputPassword/PasswordBox/InputField 111111");
            app.WaitFor("LayerPopup/PayPOPPasswordErrorPage(Clone)");
            app.Do("tap LayerPopup/PayPOPPasswordErrorPage(Clone)/Image/RetrievePassword",
                "tap LayerUI/PayPhoneOrEmailFindPasswordPage(Clone)/Center/Image/" + way + "/Button");
        }

        /// <summary>The new payment password twice, the success popup, and the payment with it.</summary>
        private static void FinishPayPasswordAndPay(AppSession app)
        {
            const string page = "LayerUI/PayFindPasswordPage(Clone)/Center/";
            app.WaitFor("LayerUI/PayFindPasswordPage(Clone)");
            app.Do("type " + page + "Image/NewPassword/InputField 222222", "type " + page + "Image/ConfirmPassword/InputField 222222",
                "tap " + page + "Confirm");
            app.WaitFor("LayerPopup/PayPOPSetPasswordSuccesPage(Clone)");
            app.Do("tap LayerPopup/PayPOPSetPasswordSuccesPage(Clone)/Image/SetPassword");
            app.WaitFor("PayOrderPage(Clone)/InputPassword/PasswordBox/InputField []");
            app.Do("type " + PayOrder + "InputPassword/PasswordBox/InputField 222222");
        }

        // I6: after a wrong payment password, a new one is set with the code sent to my phone and pays the order.
        [Fact]
        public void PayPassword_IsRecoveredByPhone()
        {
            using (var app = new AppSession())
            {
                FENVALIX.Server.User me = Login(app, Mobile, null, u => u.payPwdHash = Store.Hash("123456"));
                FENVALIX.Server.Order order = OpenPayment(app, me);
                RetrievePayPassword(app, "PhoneFind");
                const string page = "LayerUI/PayPhoneFindPasswordPage(Clone)/Center/";
                app.WaitFor("LayerUI/PayPhoneFindPasswordPage(Clone)");
                app.Do("tap " + page + "Image/Phone/GetVerificationCode");
                app.Do("type " + page + "Image/VerificationCode/InputField " + CodeFor(app, Mobile), "tap " + page + "NextStepBtn");
                FinishPayPasswordAndPay(app);
                AssertPaid(app, me, order);
            }
        }

        // I7: the same recovery with the code sent to my e-mail address.
        [Fact]
        public void PayPassword_IsRecoveredByEmail()
        {
            using (var app = new AppSession())
            {
                FENVALIX.Server.User me = Login(app, Mobile, "me@mail.example", u => u.payPwdHash = Store.Hash("123456"));
                FENVALIX.Server.Order order = OpenPayment(app, me);
                RetrievePayPassword(app, "EmailFind");
                const string page = "LayerUI/PayEmailFindPasswordPage(Clone)/Center/";
                app.WaitFor("LayerUI/PayEmailFindPasswordPage(Clone)");
                app.Do("tap " + page + "Image/EmailAdress/GetVerificationCode");
                app.Do("type " + page + "Image/VerificationCode/InputField " + CodeFor(app, "me@mail.example"), "tap " + page + "NextStepBtn");
                FinishPayPasswordAndPay(app);
                AssertPaid(app, me, order);
            }
        }
    }
}
