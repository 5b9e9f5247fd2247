/*
 * Drives the friends, inbox, collection and sharing screens through AppSession: each test seeds
 * the backend Store directly (users, two-way buddy rows, invites, share records, collected-message
 * keys), steers the Player with tap, type and wait commands, and then checks both the screen text
 * and the Store. Store reads and writes go under the Store's lock. The screen is matched on text
 * of the form "path without its layer/Node: value", which is why Shows strips the first path
 * segment. OnFriendTab, InInbox and InMyQC4D build the usual starting states: they log in first,
 * because LoginAsNewUser needs the login page, and then seed data and open a tab. RecordRequests
 * and the Heard mediator only count what happens after they are set up, so each test creates them
 * after the taps it does not want counted.
 */
using System.Linq;
using FENVALIX.Server;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ServerUser = FENVALIX.Server.User;

namespace FENVALIX.Tests.Jobs
{
    /// <summary>
    /// The friends jobs (D) and the message and sharing jobs (E), driven from the Player's start
    /// with two users on the backend stand-in: me (logged in through the login page) and another.
    /// </summary>
    public class FriendsJobTests
    {
        /// <summary>
        /// The page root that the other paths here build on; it carries its layer, so it is passed
        /// through Shows wherever the screen text is searched.
        /// </summary>
        private const string Friends = "LayerUI/QiFriendsPage(Clone)";
        /// <summary>
        /// Names the row node QiFriend; when several rows share that name, Transform.Find returns
        /// the first, so taps and checks on this path hit the first listed friend.
        /// </summary>
        private const string FriendRow = Friends + "/CenterContect/QfList/Scroll View/Container/QiFriend";
        private const string AddFriend = "LayerUI/AddFriendPage(Clone)";
        private const string CheckApply = "LayerUI/CheckApplyPage(Clone)";

        /// <summary>Counts the notifications of one name.</summary>
        private class Heard : PureMVC.Patterns.Mediator
        {
            /// <summary>
            /// The one notification name this mediator asks for, set once in the constructor.
            /// </summary>
            private readonly string heard;
            /// <summary>
            /// Read by the test after its taps; it starts at zero when the mediator is created.
            /// </summary>
            public int Count;
            /// <summary>
            /// The mediator name includes the notification name, so mediators that count different
            /// notifications get different names.
            /// </summary>
            public Heard(string name) : base("Heard " + name) { heard = name; }
            /// <summary>
            /// A single-entry interest list, so PureMVC passes this mediator only notifications of
            /// that name.
            /// </summary>
            public override System.Collections.Generic.IList<string> ListNotificationInterests() { return new[] { heard }; }
            /// <summary>
            /// Counts every delivery and ignores the notification's body and type.
            /// </summary>
            public override void HandleNotification(PureMVC.Interfaces.INotification notification) { Count++; }
        }

        /// <summary>
        /// Adds a user to the backend only, with country code 86, no e-mail and password secret1;
        /// it does not log that user in.
        /// </summary>
        private static ServerUser NewUser(AppSession app, string mobile)
        {
            lock (app.Server.Store) return app.Server.Store.NewUser(mobile, "86", "", "secret1");
        }

        /// <summary>
        /// A friendship is two Buddy rows, one for each direction, and each row gets its own id
        /// from NextId.
        /// </summary>
        private static void MakeFriends(AppSession app, ServerUser a, ServerUser b)
        {
            // Both rows go in under one lock, so no other holder of the lock ever sees only one of
            // them.
            lock (app.Server.Store)
            {
                app.Server.Store.buddies.Add(new Buddy { id = app.Server.Store.NextId(), userId = a.userId, buddyUserId = b.userId });
                app.Server.Store.buddies.Add(new Buddy { id = app.Server.Store.NextId(), userId = b.userId, buddyUserId = a.userId });
            }
        }

        /// <summary>Me logged in, with one friend, on the Friend tab.</summary>
        private static (ServerUser me, ServerUser friend) OnFriendTab(AppSession app)
        {
            // Logs in before creating the friend, because LoginAsNewUser starts from the login
            // page and ends on the home screen.
            ServerUser me = app.LoginAsNewUser("13800138100");
            ServerUser friend = NewUser(app, "13800138001");
            MakeFriends(app, me, friend);
            // The friend is seeded before the tab opens, so the list the tab loads already holds
            // them.
            app.Do("tap Layernagation/NagationPage(Clone)/Down/Friend");
            // Returns only when the first row's NickName line shows this friend's name.
            app.WaitFor(Shows(FriendRow) + "/NickName: " + friend.nickName);
            return (me, friend);
        }

        /// <summary>How the screen shows a node's text: its path without the layer.</summary>
        private static string Shows(string path)
        {
            // Drops everything up to the first slash: "LayerUI/QiFriendsPage(Clone)" becomes
            // "QiFriendsPage(Clone)"; a path with no slash gives IndexOf -1, so the whole path is
            // returned.
            return path.Substring(path.IndexOf('/') + 1);
        }

        private static Invite InviteTo(AppSession app, ServerUser from, ServerUser to)
        {
            // Null when no invite goes from that user to the other; when there are several, the
            // first one is returned.
            lock (app.Server.Store) return app.Server.Store.invites.FirstOrDefault(i => i.fromId == from.userId && i.toId == to.userId);
        }

        private static T Node<T>(string path) where T : Component
        {
            // Searches from the UIRoot object; a path that is not found makes Find return null,
            // and the GetComponent call then throws.
            return GameObject.Find("UIRoot").transform.Find(path).GetComponent<T>();
        }

        /// <summary>A finger held on the node for a second, then lifted.</summary>
        private static void LongPress(AppSession app, string path)
        {
            // Down and up use the same PointerEventData and are sent straight to the node through
            // ExecuteEvents, not through a raycast.
            GameObject target = GameObject.Find("UIRoot").transform.Find(path).gameObject;
            var down = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
            UnityEngine.EventSystems.ExecuteEvents.Execute(target, down, UnityEngine.EventSystems.ExecuteEvents.pointerDownHandler);
            // Runs a second of frames between down and up, so anything that measures how long the
            // press lasts sees the hold.
            app.Do("wait 1");
            UnityEngine.EventSystems.ExecuteEvents.Execute(target, down, UnityEngine.EventSystems.ExecuteEvents.pointerUpHandler);
            // Gives the page frames to react to the release before the caller taps on.
            app.Do("wait 0.1");
        }

        [Fact]
        public void D1_TheFriendTabListsMyFriendsAndItsAppTabsFilterThem()
        {
            using (var app = new AppSession())
            {
                ServerUser me = app.LoginAsNewUser("13800138100"), friend = NewUser(app, "13800138001"), merchant;
                // The extra argument 7 is the app the merchant is registered in; the other users
                // here are made without it.
                lock (app.Server.Store) merchant = app.Server.Store.NewUser("13800138002", "86", "", "secret1", 7);   // registered in the 琦商 app
                // Both names are set before the Friend tab opens, so the list the app loads
                // carries them.
                friend.nickName = "雪梨";
                merchant.nickName = "Zoe";
                MakeFriends(app, me, friend);
                MakeFriends(app, me, merchant);
                app.Do("tap Layernagation/NagationPage(Clone)/Down/Friend");
                // Waits for the merchant, who sorts last, so the earlier row is also on screen
                // when it is checked.
                string screen = app.WaitFor(Shows(FriendRow) + "/NickName: " + merchant.nickName);
                Assert.Contains(Shows(FriendRow) + "/ID: " + friend.uid, screen);
                // Friends are listed by the initial of their name: 雪 is an X, so 雪梨 comes before Zoe.
                Assert.True(screen.IndexOf("NickName: 雪梨") < screen.IndexOf("NickName: Zoe"), screen);

                // This tab must hide the ordinary friend and keep only the merchant.
                app.Do("tap " + Friends + "/OverTitle/QfTab/Passengerflow", "wait 0.5");
                Assert.DoesNotContain(friend.nickName, app.Screen());
                Assert.Contains(Shows(FriendRow) + "/NickName: " + merchant.nickName, app.Screen());
                // Switching back must bring the friend back and hide the merchant, so each tab
                // filters the same list from scratch.
                app.Do("tap " + Friends + "/OverTitle/QfTab/Qfriend");
                app.WaitFor(Shows(FriendRow) + "/NickName: " + friend.nickName);
                Assert.DoesNotContain(merchant.nickName, app.Screen());
            }
        }

        [Fact]
        public void D2_SearchFindsAFriendByName()
        {
            using (var app = new AppSession())
            {
                // The query "user" must match the friend's nick name as Store.NewUser sets it,
                // since this test does not rename the friend.
                var (_, friend) = OnFriendTab(app);
                app.Do("tap " + Friends + "/OverTitle/Title/Search",
                    "type LayerPopup/SearchPage(Clone)/Background/Over/InputField user");
                string screen = app.WaitFor("SearchPage(Clone)/SearchList");
                // Only the part of the screen from the search popup onward is checked, so the same
                // name in the friend list under the popup cannot make the check pass.
                Assert.Contains(friend.nickName, screen.Substring(screen.IndexOf("SearchPage(Clone)")));
            }
        }

        [Fact]
        public void D3_AcceptingANewFriendRequestMakesUsFriends()
        {
            using (var app = new AppSession())
            {
                ServerUser me = app.LoginAsNewUser("13800138100");
                ServerUser other = NewUser(app, "13800138001");
                // Seeds a pending request from the other user to me, as if sent from app 6, with
                // both of the Store's time fields set.
                lock (app.Server.Store)
                    app.Server.Store.invites.Add(new Invite { id = app.Server.Store.NextId(), fromId = other.userId, toId = me.userId, content = "hello", appId = 6, updated = System.DateTime.Now, updateTime = Store.Now() });
                app.Do("tap Layernagation/NagationPage(Clone)/Down/Friend", "tap " + Friends + "/OverTitle/AddQf");
                app.WaitFor("NickName: " + other.nickName);
                // The "All" tab fills the list again; its rows stay.
                app.Do("tap LayerUI/NewQiFriendPage(Clone)/Over/Tab/All", "wait 0.5");
                app.WaitFor("NickName: " + other.nickName);
                // Taps the accept control on the first request row; the Store must then hold a
                // relation from me to the other user.
                app.Do("tap LayerUI/NewQiFriendPage(Clone)/CenterContect/QfList/Scroll View/Container/AddNewQiFriend/StateofAdd", "wait 0.5");

                lock (app.Server.Store) Assert.NotNull(app.Server.Store.Relation(me.userId, other.userId));
            }
        }

        [Fact]
        public void D4_SearchingAPhoneNumberAndSendingARequestInvitesThatUser()
        {
            using (var app = new AppSession())
            {
                ServerUser me = app.LoginAsNewUser("13800138100");
                ServerUser other = NewUser(app, "13800138001");
                // The number is typed into the search popup, and the row named Search runs the
                // lookup.
                app.Do("tap Layernagation/NagationPage(Clone)/Down/Friend", "tap " + Friends + "/OverTitle/Title/Add",
                    "tap " + AddFriend + "/Over/Search",
                    "type LayerPopup/AddFriendSearchPage(Clone)/Background/Over/InputField " + other.mobile,
                    "tap LayerPopup/AddFriendSearchPage(Clone)/SearchList/Scroll View/Container/Search");
                app.WaitFor("NickName: " + other.nickName);
                app.Do("tap LayerPopup/AddFriendSearchPage(Clone)/SearchList/Scroll View/Container/AddFriend/StateofAdd");
                app.WaitFor(Shows(CheckApply));
                // The typed text is what the invite's content must hold once it has been sent.
                app.Do("type " + CheckApply + "/Center/Image/InputField hi there", "tap " + CheckApply + "/Top/Send", "wait 0.5");

                Invite invite = InviteTo(app, me, other);
                Assert.NotNull(invite);
                Assert.Equal("hi there", invite.content);
            }
        }

        [Fact]
        public void D5_AContactFromTheAddressBookCanBeInvited()
        {
            using (var app = new AppSession())
            {
                ServerUser me = app.LoginAsNewUser("13800138100");
                ServerUser contact = NewUser(app, "13800138001");
                app.Do("tap Layernagation/NagationPage(Clone)/Down/Friend", "tap " + Friends + "/OverTitle/Title/Add",
                    "tap " + AddFriend + "/CenterContect/AddressBook");
                app.WaitFor("NickName: " + contact.nickName);
                // The "All" tab fills the list again, and a lower-case search finds the contact.
                app.Do("tap LayerUI/AddressBookFriendPage(Clone)/OverTitle/QfTab/All", "wait 0.5");
                app.WaitFor("NickName: " + contact.nickName);
                app.Do("tap LayerUI/AddressBookFriendPage(Clone)/OverTitle/Search", "wait 0.5",
                    "type LayerPopup/AddressBookSearchPage(Clone)/Background/Over/InputField user");
                app.WaitFor("AddressBookSearchPage(Clone)/SearchList/Scroll View/Container/QiFriend/NickName: " + contact.nickName);
                // Closes the search popup first, so the next tap hits the row on the address-book
                // page underneath.
                app.Do("tap LayerPopup/AddressBookSearchPage(Clone)/Background/Cancle", "wait 0.5");
                app.Do("tap LayerUI/AddressBookFriendPage(Clone)/CenterContect/QfList/Scroll View/Container/QiFriend/StateofAdd");
                app.WaitFor(Shows(CheckApply));
                // Sends without typing a message; only the invite's existence is checked.
                app.Do("tap " + CheckApply + "/Top/Send", "wait 0.5");

                Assert.NotNull(InviteTo(app, me, contact));
            }
        }

        [Fact]
        public void D6_TheSmallCodeShowsMyQRCodeBig()
        {
            using (var app = new AppSession())
            {
                app.LoginAsNewUser("13800138100");
                app.Do("tap Layernagation/NagationPage(Clone)/Down/Friend", "tap " + Friends + "/OverTitle/Title/Add",
                    "tap " + AddFriend + "/Over/MyID/Image");

                // Tapping the small code must make this RawImage active and give it a texture.
                RawImage code = Node<RawImage>(AddFriend + "/Image/RawImage");
                Assert.True(code.gameObject.activeInHierarchy);
                Assert.NotNull(code.texture);
            }
        }

        [Fact]
        public void D7_AScannedQRCodeOfAStrangerLeadsToARequest()
        {
            using (var app = new AppSession())
            {
                ServerUser me = app.LoginAsNewUser("13800138100");
                ServerUser other = NewUser(app, "13800138001");
                StandInDevice.ScanText = other.qrCode;
                // The My page, opened before, leaves the scan to the page that asked for it.
                app.Do("tap Layernagation/NagationPage(Clone)/Down/My", "wait 0.5");
                // Recording starts after the My page has opened, so only requests from the Friend
                // tab onward are counted.
                var sent = app.RecordRequests();
                app.Do("tap Layernagation/NagationPage(Clone)/Down/Friend", "tap " + Friends + "/OverTitle/Title/Add",
                    "tap " + AddFriend + "/CenterContect/Sweep");
                app.WaitFor("QRCodeAddFriendPage(Clone)/Title/ID: " + other.uid);
                app.Do("wait 0.5");
                // Assert.Single with a predicate requires exactly one matching request, so a scan
                // handled twice would send two and fail.
                Assert.Single(sent, api => api == "user/buddy/v1/qrbuddy/invite");
                // The request page opens from the QR page's Demonstration button.
                app.Do("tap LayerPopup/QRCodeAddFriendPage(Clone)/Down/Demonstration");
                app.WaitFor(Shows(CheckApply));
                app.Do("tap " + CheckApply + "/Top/Send", "wait 0.5");

                Assert.NotNull(InviteTo(app, me, other));
            }
        }

        [Fact]
        public void D9_TappingAFriendShowsTheirProfile()
        {
            using (var app = new AppSession())
            {
                var (_, friend) = OnFriendTab(app);
                // A tap on the avatar opens the profile; both the nick name and the ID lines of
                // the profile are checked.
                app.Do("tap " + FriendRow + "/AvatarBackGround/Avatar");

                string screen = app.WaitFor("QFriendDataPage(Clone)/Title/Nick/NickName: " + friend.nickName);
                Assert.Contains("QFriendDataPage(Clone)/Title/ID: " + friend.uid, screen);
            }
        }

        [Fact]
        public void D9_AFriendWhoRemovedMeIsReportedDeleted()
        {
            using (var app = new AppSession())
            {
                OnFriendTab(app);
                // Clears every buddy row in both directions after the list has loaded, so the row
                // on screen is stale when it is tapped.
                lock (app.Server.Store) app.Server.Store.buddies.Clear();
                app.Do("tap " + FriendRow + "/AvatarBackGround/Avatar");

                app.WaitFor("好友已删除");
            }
        }

        [Fact]
        public void D10_FriendSettingsAreSavedWhenLeaving()
        {
            using (var app = new AppSession())
            {
                var (me, friend) = OnFriendTab(app);
                app.Do("tap " + FriendRow + "/AvatarBackGround/Avatar");
                app.WaitFor("QFriendDataPage(Clone)/Title/Nick/NickName: " + friend.nickName);
                // Toggles Drop, sets the remark through its own page, then leaves by Back; the
                // half-second wait lets the save request arrive before the Store is checked.
                app.Do("tap LayerUI/QFriendDataPage(Clone)/Content/Set", "tap LayerUI/QFriendSetPage(Clone)/Over/State/Drop",
                    "tap LayerUI/QFriendSetPage(Clone)/Over/Remarks",
                    "type LayerUI/RemarkSetPage(Clone)/Input/InputField neighbour", "tap LayerUI/RemarkSetPage(Clone)/Title/Enter",
                    "tap LayerUI/QFriendSetPage(Clone)/Over/Title/Back", "wait 0.5");

                lock (app.Server.Store)
                {
                    Buddy b = app.Server.Store.Relation(me.userId, friend.userId);
                    // After one tap on Drop the relation's isCome must be 0, and the note must
                    // hold the typed remark.
                    Assert.Equal(0, b.isCome);
                    Assert.Equal("neighbour", b.note);
                }
            }
        }

        [Fact]
        public void D11_DeletingAFriendRemovesThemOnTheServerAndFromTheList()
        {
            using (var app = new AppSession())
            {
                var (me, friend) = OnFriendTab(app);
                app.Do("tap " + FriendRow + "/AvatarBackGround/Avatar");
                app.WaitFor("QFriendDataPage(Clone)/Title/Nick/NickName: " + friend.nickName);
                app.Do("tap LayerUI/QFriendDataPage(Clone)/Content/Set", "tap LayerUI/QFriendSetPage(Clone)/Delete",
                    "tap LayerPopup/DeleteFriendPage(Clone)/Content/Demo");
                // Returns once the friends page shows again, and that same screen text must no
                // longer hold the friend's name.
                string screen = app.WaitFor(Friends);

                Assert.DoesNotContain(friend.nickName, screen);
                // The relation from me to the friend must be gone on the server as well.
                lock (app.Server.Store) Assert.Null(app.Server.Store.Relation(me.userId, friend.userId));
            }
        }

        [Fact]
        public void D8_TheWeChatInviteIsHandedToTheShareSdkWhichAnswersNotShared()
        {
            var saved = System.Console.Out;
            var log = new System.IO.StringWriter();
            System.Console.SetOut(log);
            try
            {
                using (var app = new AppSession())
                {
                    app.LoginAsNewUser("13800138100");
                    app.Do("tap Layernagation/NagationPage(Clone)/Down/Friend", "tap " + Friends + "/OverTitle/Title/Add",
                        "tap " + AddFriend + "/CenterContect/Wechat", "wait 0.3");

                    Assert.Contains("cancel !", log.ToString());
                    Assert.Contains(AddFriend, app.Screen());
                }
            }
            finally { System.Console.SetOut(saved); }
        }

        [Fact]
        public void D12_TheMessageButtonOfAFriendSaysChatIsNotOpenYet()
        {
            using (var app = new AppSession())
            {
                OnFriendTab(app);
                // Tapping the row's message button must only show the toast and never open a chat
                // page.
                app.Do("tap " + FriendRow + "/Message");

                app.WaitFor("此功能暂未开放");
                Assert.DoesNotContain("ChatPage", app.Screen());
            }
        }

        /// <summary>
        /// The inbox page root; like Friends, it carries its layer.
        /// </summary>
        private const string Inbox = "LayerUI/MainMessagePage(Clone)";

        /// <summary>A saved view of the sender's, shared with the receiver as a 4D message.</summary>
        private static ShareRecord Shared(AppSession app, ServerUser from, ServerUser to, string title)
        {
            // Builds a ShareData plan owned by the sender and a ShareRecord of type 2 to the
            // receiver that points at the plan through planIds.
            Store store = app.Server.Store;
            lock (store)
            {
                // isShared is 1; homeHouseId and coverUrl are empty strings.
                ShareData plan = new ShareData { id = store.NextId(), userId = from.userId, homeHouseId = "", coverUrl = "", title = title, createTime = Store.Now(), isShared = 1, roomType = 1 };
                store.shareData.Add(plan);
                ShareRecord record = new ShareRecord
                {
                    id = store.NextId(), senderId = from.userId, receiverId = to.userId, title = title, chatContent = "have a look", coverUrl = "",
                    expireTime = Store.FarFuture, createTime = Store.Now(), type = 2, receiverAppId = 6,
                };
                // This link is what later checks compare with SequenceEqual to match forwarded
                // records to the original plan.
                record.planIds.Add(plan.id);
                store.shareRecords.Add(record);
                return record;
            }
        }

        /// <summary>Me logged in, with a friend who shared a 4D message, on the inbox's 琦友 tab.</summary>
        private static (ServerUser me, ShareRecord message) InInbox(AppSession app)
        {
            var (me, friend) = OnFriendTab(app);
            // The share is seeded after the friend list has loaded and before the Message tab
            // opens, so the inbox's first load includes it.
            ShareRecord message = Shared(app, friend, me, "Living room");
            app.Do("tap Layernagation/NagationPage(Clone)/Down/Message", "tap " + Inbox + "/MyTab/QFriend");
            // The inbox shows the record's title as "Title: Living room".
            app.WaitFor("Title: Living room");
            return (me, message);
        }

        [Fact]
        public void E1_TheInboxListsA4DMessageAFriendShared()
        {
            using (var app = new AppSession())
            {
                InInbox(app);
                // The merchant tab must not list a record from a friend in app 6.
                app.Do("tap " + Inbox + "/MyTab/QMerchant", "wait 0.5");
                Assert.DoesNotContain("Living room", app.Screen());
            }
        }

        [Fact]
        public void E2_TheFamilyTabListsMySystemMessages()
        {
            using (var app = new AppSession())
            {
                app.LoginAsNewUser("13800138100");
                app.Do("tap Layernagation/NagationPage(Clone)/Down/Message", "tap " + Inbox + "/MyTab/QFamily");
                app.WaitFor("is ready.");
            }
        }

        [Fact]
        public void E3_CollectingAMessageStoresItOnTheServer()
        {
            using (var app = new AppSession())
            {
                var (me, message) = InInbox(app);
                app.Do("tap " + Inbox + "/MessageList/List/Container/OneItem/Item1/Cover/Collect", "wait 0.5");
                // Collected messages are kept as "userId|recordId" strings; for example, user 5
                // collecting record 12 gives "5|12".
                lock (app.Server.Store) Assert.Contains(me.userId + "|" + message.id, app.Server.Store.msgStore);
            }
        }

        [Fact]
        public void E4_OpeningA4DMessageShowsItsDetails()
        {
            using (var app = new AppSession())
            {
                var (_, message) = InInbox(app);
                app.Do("tap " + Inbox + "/MessageList/List/Container/OneItem/Item1/Cover");
                app.WaitFor("QC4DMessageDetailsPage(Clone)");
                app.Do("wait 0.5");
                // Opening the details must mark the record read on the server.
                lock (app.Server.Store) Assert.Equal(1, message.isRead);
            }
        }

        [Fact]
        public void E6_MyCollectionLists4DMessagesICollected()
        {
            using (var app = new AppSession())
            {
                var (me, friend) = OnFriendTab(app);
                ShareRecord message = Shared(app, friend, me, "Kitchen");
                // A collected message needs both parts: the key in msgStore and isStore = 1 on the
                // record.
                lock (app.Server.Store) { app.Server.Store.msgStore.Add(me.userId + "|" + message.id); message.isStore = 1; }
                app.Do("tap Layernagation/NagationPage(Clone)/Down/My", "tap LayerUI/MyPage(Clone)/Center/MyCollectionBtn",
                    "tap LayerUI/MyCollectionPage(Clone)/Center/EvmeDor4DBtn");
                app.WaitFor("Kitchen");

                // Opened again, the collection fills its cells again; one tap on a card opens it once.
                app.Do("tap LayerUI/FourDCollectionPage(Clone)/Top/BackBtn", "tap LayerUI/MyCollectionPage(Clone)/Center/EvmeDor4DBtn", "wait 0.5");
                var sent = app.RecordRequests();
                app.Do("tap LayerUI/FourDCollectionPage(Clone)/Center/ContentHouse/QCList/Container/OneItem/Item1/Avatar", "wait 0.5");
                // Exactly one fetch of the message for a single tap on the card.
                Assert.Single(sent, api => api == "build/shareRecord/v1/msg/getById");
                app.Do("tap LayerUI/QC4DMessageDetailsPage(Clone)/CloseBtn1", "wait 0.5");

                // Un-starred in the inbox, it leaves the collection too.
                app.Do("tap LayerUI/FourDCollectionPage(Clone)/Top/BackBtn", "tap LayerUI/MyCollectionPage(Clone)/Top/BackBtn",
                    "tap Layernagation/NagationPage(Clone)/Down/Message", "tap " + Inbox + "/MyTab/QFriend");
                app.WaitFor("Title: Kitchen");
                // A second tap on Collect removes the key again.
                app.Do("tap " + Inbox + "/MessageList/List/Container/OneItem/Item1/Cover/Collect", "wait 0.5");
                lock (app.Server.Store) Assert.DoesNotContain(me.userId + "|" + message.id, app.Server.Store.msgStore);
                // The message shown on failure lists each exception logged during the session.
                Assert.True(app.Exceptions.Count == 0, string.Join("\n", app.Exceptions));
            }
        }

        // E6: a card deleted with a long press leaves the collection, and the card that takes its place shows its own
        // sender's avatar (here none), not the deleted one's.
        [Fact]
        public void E6_ALongPressDeletesACollectedMessage()
        {
            // Path to the cards in the collection's ThreeItem container; Item1 is the first card.
            const string Row = "LayerUI/FourDCollectionPage(Clone)/Center/ContentHouse/QCList/Container/ThreeItem/";
            using (var app = new AppSession())
            {
                var (me, friend) = OnFriendTab(app);
                ServerUser other = NewUser(app, "13800000077");
                // Only the friend gets an avatar picture; the other sender has none.
                lock (app.Server.Store) friend.avatar = "/house/seed/h1.png";
                // Kitchen comes from the friend, and Hall, Porch and Attic from the other sender.
                var collected = new[] { Shared(app, friend, me, "Kitchen"), Shared(app, other, me, "Hall"), Shared(app, other, me, "Porch"), Shared(app, other, me, "Attic") };
                lock (app.Server.Store) foreach (ShareRecord m in collected) { app.Server.Store.msgStore.Add(me.userId + "|" + m.id); m.isStore = 1; }
                app.Do("tap Layernagation/NagationPage(Clone)/Down/My", "tap LayerUI/MyPage(Clone)/Center/MyCollectionBtn",
                    "tap LayerUI/MyCollectionPage(Clone)/Center/EvmeDor4DBtn");
                // Waits until the first card's avatar is 8 pixels wide, the width this test takes
                // for the friend's picture.
                app.WaitForPicture(Row + "Item1/Image/UserAvatar/Image", 8);
                System.Func<string, int> width = item =>
                {
                    Sprite shown = GameObject.Find("UIRoot").transform.Find(Row + item + "/Image/UserAvatar/Image").GetComponent<Image>().sprite;
                    return shown == null ? 0 : shown.texture.width;
                };
                // Width of a card whose sender has no picture; 0 when no sprite is set, and it
                // must differ from 8 for the last check to mean anything.
                int none = width("Item2");
                Assert.NotEqual(8, none);
                // Holds the first card for 1.5 seconds to show its mask, then taps the mask to
                // delete the card.
                app.Do("hold " + Row + "Item1/Avatar 1.5", "tap " + Row + "Item1/Mask", "wait 0.5");
                lock (app.Server.Store) Assert.DoesNotContain(me.userId + "|" + collected[0].id, app.Server.Store.msgStore);
                Assert.DoesNotContain("Kitchen", app.Screen());
                // The card that moves into the first slot must show the other sender's avatar
                // width, not the deleted card's 8.
                Assert.Equal(none, width("Item1"));
            }
        }

        /// <summary>Me logged in, with a friend and a saved view of mine, on My QC4D.</summary>
        private static (ServerUser me, ServerUser friend, ShareRecord shared) InMyQC4D(AppSession app)
        {
            ServerUser me = app.LoginAsNewUser("13800138100");
            ServerUser friend = NewUser(app, "13800138001");
            MakeFriends(app, me, friend);
            // A view of mine shared to the friend, so it appears among my saved views on My QC4D.
            ShareRecord shared = Shared(app, me, friend, "Balcony");
            app.Do("tap Layernagation/NagationPage(Clone)/Down/My", "tap LayerUI/MyPage(Clone)/Center/MyQC4DBtn");
            app.WaitFor("Title: 我家|卧室");
            return (me, friend, shared);
        }

        [Fact]
        public void E7_MyQC4DListsMySavedViewsAndDeletesOne()
        {
            using (var app = new AppSession())
            {
                var (_, _, shared) = InMyQC4D(app);
                // The "All" tab fills the list again; one delete on it is one request.
                app.Do("tap LayerUI/QFourDPage(Clone)/Tab/All", "wait 0.5");
                var sent = app.RecordRequests();
                LongPress(app, "LayerUI/QFourDPage(Clone)/Content/QCList/Container/OneItem/Item1/Avatar");
                app.Do("tap LayerUI/QFourDPage(Clone)/Content/QCList/Container/OneItem/Item1/Mask", "wait 0.5");
                // Exactly one remove request for one long press followed by one tap on the mask.
                Assert.Single(sent, api => api == "resource/user/v1/share/data/remove");
                // The plan is found by the first id in the record's planIds and must be marked
                // deleted, not removed.
                lock (app.Server.Store) Assert.Equal(1, app.Server.Store.shareData.First(d => d.id == shared.planIds[0]).isDeleted);
            }
        }

        // E8: a saved view is shared from My QC4D; the share switch starts as a share (分享).
        [Fact]
        public void E8_ASavedViewIsSharedFromMyQC4D()
        {
            const string Share = "LayerUI/ShareMessagePage(Clone)/";
            using (var app = new AppSession())
            {
                var (me, friend, shared) = InMyQC4D(app);
                app.Do("tap LayerUI/QFourDPage(Clone)/Content/QCList/Container/OneItem/Item1/Avatar", "wait 0.5",
                    "tap LayerUI/QC4DDetailsPage(Clone)/QC4DBtn", "tap LayerUI/QC4DDetailsPage(Clone)/Image/Send4DBtn");
                // Waits for the share switch to read as a share before a friend is picked.
                app.WaitFor("ShareMessagePage(Clone)/Center/Share/ShareText: 分享");
                app.Do("tap " + Share + "Center/SelectFriend/AddFriendBtn");
                app.WaitFor("NickName: " + friend.nickName);
                // Picks the first friend row, then sends from the share page.
                app.Do("tap LayerUI/DToSelectFriendPage(Clone)/CenterContect/QfList/Scroll View/Container/QiFriend", "wait 0.5", "tap " + Share + "Top/SendBtn");
                app.WaitFor("消息分享成功");
                lock (app.Server.Store)
                    Assert.Equal(2, app.Server.Store.shareRecords.Count(r => r.senderId == me.userId && r.receiverId == friend.userId && r.planIds.SequenceEqual(shared.planIds)));
            }
        }

        // E5: the family tab of the message picker, opened again, shows its second page again.
        [Fact]
        public void E5_TheMessagePickersFamilyTabPagesFromTheStartEachTime()
        {
            using (var app = new AppSession())
            {
                var (me, _) = InInbox(app);
                lock (app.Server.Store)
                {
                    // Thirteen system messages in all; the one searched for is added first, so the
                    // picker shows it only after paging on.
                    app.Server.Store.AddSysMsg(me.userId, "0", "", "Oldest notice", "", "");
                    for (int i = 0; i < 12; i++) app.Server.Store.AddSysMsg(me.userId, "0", "", "Notice " + i, "", "");
                }
                app.Do("tap " + Inbox + "/MessageList/List/Container/OneItem/Item1/Cover", "wait 0.5",
                    "tap LayerUI/QC4DMessageDetailsPage(Clone)/QC4DBtn", "tap LayerUI/QC4DMessageDetailsPage(Clone)/Image/Send4DBtn",
                    "tap LayerUI/Share4DMessagePage(Clone)/Center/Scroll View/Viewport/Content/LoadMore(Clone)", "tap LayerUI/SelectMessagePage(Clone)/MyTab/QFamily");
                app.WaitFor("Oldest notice");
                // Leaving and reopening the tab must still reach the oldest notice.
                app.Do("tap LayerUI/SeleQFamilyPage(Clone)/Over/Back", "tap LayerUI/SelectMessagePage(Clone)/MyTab/QFamily");
                app.WaitFor("Oldest notice");
            }
        }

        [Fact]
        public void E5_ForwardingA4DMessageSendsItToTheChosenFriend()
        {
            using (var app = new AppSession())
            {
                var (me, message) = InInbox(app);
                app.Do("tap " + Inbox + "/MessageList/List/Container/OneItem/Item1/Cover", "wait 0.5",
                    "tap LayerUI/QC4DMessageDetailsPage(Clone)/QC4DBtn", "tap LayerUI/QC4DMessageDetailsPage(Clone)/Image/Send4DBtn",
                    "tap LayerUI/Share4DMessagePage(Clone)/Center/SelectFriend/AddFriendBtn");
                // The sender of the inbox message is the friend, so the picker must list their
                // name.
                app.WaitFor("NickName: " + app.Server.Store.UserById(message.senderId).nickName);
                // The "All" tab fills the picker again; its rows stay, and a tap on one picks it once.
                app.Do("tap LayerUI/DToSelectFriendPage(Clone)/OverTitle/QfTab/All", "wait 0.5");
                app.WaitFor("NickName: " + app.Server.Store.UserById(message.senderId).nickName);
                // Registered only after the All-tab refill, so only the coming tap is counted.
                var picked = new Heard(DToSelectFriendMediator.SELECTFRIEND_CLICK);
                RALNOZA.Core.Main.QCFacade.Instance().RegisterMediator(picked);
                const string Receiver = "LayerUI/Share4DMessagePage(Clone)/Center/FriendScroll/Viewport/Content/FriendItem(Clone)/";
                app.Do("tap LayerUI/DToSelectFriendPage(Clone)/CenterContect/QfList/Scroll View/Container/QiFriend", "wait 0.5");
                // One tap on a row must raise the select notification exactly once.
                Assert.Equal(1, picked.Count);
                // Opens the receiver's message field, types the note and sends.
                app.Do("tap " + Receiver + "OpenInput", "type " + Receiver + "ExpandContent hello neighbour",
                    "tap LayerUI/Share4DMessagePage(Clone)/Top/SendBtn");
                app.WaitFor("消息分享成功");

                lock (app.Server.Store)
                    Assert.Contains(app.Server.Store.shareRecords, r => r.senderId == me.userId && r.receiverId == message.senderId
                        && r.planIds.SequenceEqual(message.planIds) && r.chatContent == "hello neighbour");
            }
        }
    }
}
