/*
 * Drives the whole app through an AppSession. Each test first seeds what the phone or server will
 * answer: a location fix, a scan result, or accounts in the server store. It then logs in and taps
 * through screens by their scene paths. Finally it waits for text to appear or checks the values
 * the app stored in AppProxy. The seeding comes before the taps that make the app ask the device.
 */
using System.Linq;
using FENVALIX.Tests.Jobs;
using UnityEngine;
using Xunit;

namespace FENVALIX.Tests.Device
{
    /// <summary>
    /// The jobs that reach the phone, from the Player's start: each asks the device stand-in through
    /// the app's own calls and gets its made answer back through SDKManager's callbacks.
    /// </summary>
    public class DeviceJobTests
    {
        /// <summary>
        /// Adds an account for the given mobile number straight into the server's store, holding
        /// the store's lock so the addition does not overlap the session's own use of that store.
        /// </summary>
        private static FENVALIX.Server.User NewUser(AppSession app, string mobile)
        {
            lock (app.Server.Store) return app.Server.Store.NewUser(mobile, "86", null, "secret1");
        }

        [Fact]
        public void TheDeviceLocationLandsInTheFindPageCityText()
        {
            using (var app = new AppSession())
            {
                StandInDevice.Location = new StandInDevice.Fix
                {
                    latitude = 31.2304, longitude = 121.4737, provinceCode = "310000", cityCode = "021", adCode = "310115", city = "上海"
                };
                app.LoginAsNewUser("13800138100");

                app.Do("tap Layernagation/NagationPage(Clone)/Down/Find");
                // Opening the page asks the phone where it is.
                app.WaitFor("FindMainPage(Clone)/Button_Location/Text: 上海");
                // Compared exactly, so the fix's coordinates must reach overallvo without
                // rounding.
                Assert.Equal(31.2304, AppProxy.instance.overallvo.latitude);
                Assert.Equal(121.4737, AppProxy.instance.overallvo.longitude);
                // The community search runs where the phone is.
                app.Do("tap LayerUI/FindMainPage(Clone)/Button_Find", "wait 0.5",
                       "tap LayerUI/CommunitySelectMapPage(Clone)/SelectBox/SelectBtn", "wait 0.5",
                       "type LayerUI/CommunitySelectListPage(Clone)/Center/SelectBox/InputField Hillside");
                app.WaitFor("Hillside Court");
            }
        }

        [Fact]
        public void TheAddressBookReachesTheAddressBookFriendPage()
        {
            using (var app = new AppSession())
            {
                // Two of the made contacts ("13800138001", "139 0013 8002") have accounts.
                var first = NewUser(app, "13800138001");
                var second = NewUser(app, "13900138002");
                app.LoginAsNewUser("13800138100");

                app.Do("tap Layernagation/NagationPage(Clone)/Down/Friend",
                    "tap LayerUI/QiFriendsPage(Clone)/OverTitle/Title/Add",
                    "tap LayerUI/AddFriendPage(Clone)/CenterContect/AddressBook");

                app.WaitFor("LayerUI/AddressBookFriendPage(Clone)");
                // Both sides are sorted, so the order of the returned friends does not matter; the
                // logged-in user's own number is not among the expected ids.
                Assert.Equal(new[] { first.userId, second.userId }.OrderBy(x => x),
                    AppProxy.instance.backAddressBookFriends.qiFriendslist.Select(f => f.buddyUserId).OrderBy(x => x));
            }
        }

        [Fact]
        public void AScannedQRCodeReachesTheQRCodeAddFriendPage()
        {
            using (var app = new AppSession())
            {
                var other = NewUser(app, "13800138200");
                // Set before the Sweep tap, which is what asks the device for a scan.
                StandInDevice.ScanText = other.qrCode;
                app.LoginAsNewUser("13800138100");

                app.Do("tap Layernagation/NagationPage(Clone)/Down/Friend",
                    "tap LayerUI/QiFriendsPage(Clone)/OverTitle/Title/Add",
                    "tap LayerUI/AddFriendPage(Clone)/CenterContect/Sweep");

                // WaitFor returns the screen text it matched, so the nickname is checked on that
                // same screen.
                string screen = app.WaitFor("QRCodeAddFriendPage(Clone)/Title/ID: " + other.uid);
                Assert.Contains("QRCodeAddFriendPage(Clone)/Title/Nick/NickName: " + other.nickName, screen);
            }
        }
    }
}
