/*
 * Checks, on one running app session, that each list page builds exactly as many active data cells
 * as the items it is given. For each entry in Cases, the test opens the view by notification,
 * finds its page under UIRoot and hands it data through the entry's give action. It then counts
 * the active components of the entry's cell class, leaving out any that also carry an AddItem.
 * Views listed in Refilled are given their data twice, and the count must still come out the same.
 * Every failure is recorded against its view name, so one broken view does not hide the others,
 * and a single assertion reports them all at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENVALIX.Tests.Jobs;
using RALNOZA.Core.Main;
using UnityEngine;
using Xunit;

namespace FENVALIX.Tests.Views
{
    // Each list page (EnhancedScroller and LoopListView2), opened on the running program, builds one data
    // cell per item of a made list of two that it is handed as its command or mediator hands it (SetData or
    // RefreshData, with the reply VO the command makes).
    [Collection("UnityEngine stand-in")]
    public class EnhancedScrollerListTests
    {
        /// <summary>
        /// Builds two new friends on every call, so no two cases, and no two gives of the same
        /// case, share a list or its friend objects.
        /// </summary>
        static List<QiFriend> Two()
        {
            // As the friend-list reply's command makes them: each friend's index letter derived by Init.
            var two = new List<QiFriend>
            {
                new QiFriend { nickName = "Ann", id = "101", buddyUserId = "9001", BeLongApp = "琦友", StateofAdd = "1" },
                new QiFriend { nickName = "Bob", id = "102", buddyUserId = "9002", BeLongApp = "琦商", StateofAdd = "0" },
            };
            two.ForEach(f => f.Init());
            // Init has already run on both friends here, so any page that reads what Init sets
            // sees it filled in.
            return two;
        }

        /// <summary>
        /// The two messages have distinct ids, and their sender ids are the same 9001 and 9002 that
        /// Two uses as buddyUserId; MainMessage and SelectMessage both wrap them in a one-page
        /// reply whose totalCount of 2 matches the list.
        /// </summary>
        static List<Message> TwoMessages()
        {
            return new List<Message>
            {
                new Message { id = "m1", sendrId = "9001", title = "Ann", createTime = "2026-12-01 10:00:00", expireTime = "2026-12-31 10:00:00", nickName = "Ann" },
                new Message { id = "m2", sendrId = "9002", title = "Bob", createTime = "2026-12-02 10:00:00", expireTime = "2026-12-31 10:00:00", nickName = "Bob" },
            };
        }

        /// <summary>
        /// A single reply page holding two records, with pageNo 1 of totalPage 1; QFourD,
        /// SelectQFourD and SelectManus all take it, and each call makes a fresh VO.
        /// </summary>
        static BackQFourDVO TwoFourD()
        {
            return new BackQFourDVO { pageNo = 1, pageSize = 10, totalCount = 2, totalPage = 1, records = new List<FourDMessage>
                { new FourDMessage { id = "q1", title = "Ann", createTime = "2026-12-01 10:00:00" }, new FourDMessage { id = "q2", title = "Bob", createTime = "2026-12-02 10:00:00" } } };
        }

        /// <summary>
        /// The data is built only when the action runs, so each call of SetData, including the
        /// second give for a Refilled view, receives a newly made object.
        /// </summary>
        static Action<UIViewBase> Set(Func<object> data) { return page => page.SetData(data()); }

        // Paged lists: the first page's reply follows the reset that entering the page sends (SetData(null)).
        static Action<UIViewBase> First(Func<object> data) { return page => { page.SetData(null); page.SetData(data()); }; }

        // view, how its command or mediator hands the page the list, the class of a data cell.
        static readonly (string view, Action<UIViewBase> give, Type cell)[] Cases =
        {
            ("AddFriendSearch", Set(() => { var vo = new LocalSearchFriendVO(); vo.ResultList.AddRange(Two()); return vo; }), typeof(AddFriend.AddFriendItem)),
            ("AddressBookFriend", Set(() => new AddressBookFriendVO(Two())), typeof(AddressBookFriend.AddressBookQiFriendsItem)),
            ("AddressBookSearch", Set(() => Two()), typeof(AddressBookFriend.AddressBookQiFriendsItem)),
            ("DToSelectFriend", Set(() => new QiFriendsVO(Two(), new List<QiFriend>())), typeof(DToSelectFriendFriend.DToSelectFriendFriendItem)),
            ("DToSelectSearch", Set(() => Two()), typeof(DToSelectFriendFriend.DToSelectFriendFriendItem)),
            ("DemoToSelectFriend", Set(() => new QiFriendsVO(Two(), new List<QiFriend>())), typeof(DemoToSelectFriend.DemoToSelectFriendFriendItem)),
            ("DemoToSelectSearch", Set(() => Two()), typeof(DemoToSelectFriend.DemoToSelectFriendFriendItem)),
            ("NewFriendSearch", Set(() => Two()), typeof(AddNewQiFriend.NewQiFriendItem)),
            ("NewQiFriend", Set(() => new AddNewQiFriendsVO(Two())), typeof(AddNewQiFriend.NewQiFriendItem)),
            ("QiFriends", Set(() => new QiFriendsVO(Two(), new List<QiFriend>())), typeof(QiFriends.QiFriendsItem)),
            ("Search", Set(() => Two()), typeof(QiFriends.QiFriendsItem)),
            ("ShareToSelectFriend", Set(() => new QiFriendsVO(Two(), new List<QiFriend>())), typeof(ShareToSelectFriend.ShareToSelectFriendItem)),
            ("ShareToSelectSearch", Set(() => Two()), typeof(ShareToSelectFriend.ShareToSelectFriendItem)),
            ("MainMessage", Set(() => new BackMainMessageVO { records = TwoMessages(), pageNo = 1, pageSize = 10, totalCount = 2, totalPage = 1 }), typeof(MainMessage.MessageItem)),
            ("SelectMessage", Set(() => new BackMainMessageVO { records = TwoMessages(), pageNo = 1, pageSize = 10, totalCount = 2, totalPage = 1 }), typeof(SelectMessage.MessageItem)),
            ("MyAssets", page => ((MyAssetsPage)page).RefreshData(new BackBillListVO { pageNo = 1, pageSize = 10, totalCount = 2, totalPage = 1, records = new List<BillVO>
                { new BillVO { id = "b1", amount = 5, afterAmount = 5, type = 1, createTime = "2026-12-01 10:00:00" }, new BillVO { id = "b2", amount = 3, afterAmount = 8, type = 1, createTime = "2026-12-02 10:00:00" } } }), typeof(BillItem)),
            ("CommunitySelectList", Set(() => new BackCommunitySelectListVO { villageList = new List<communitylist>
                { new communitylist { name = "Ann Court", id = "v1", addrFullInfo = "1 Road" }, new communitylist { name = "Bob Court", id = "v2", addrFullInfo = "2 Road" } } }), typeof(Community.SelectTemplateItem)),
            ("CommunityYesHouseType", Set(() => new BackCommunityYesHouseTypeVO { pageNo = 1, pagesize = 10, totalCount = 2, totalPage = 1, records = new List<CommunityYesHouseType>
                { new CommunityYesHouseType { houseId = "h1", area = 80, roomNum = 2 }, new CommunityYesHouseType { houseId = "h2", area = 95, roomNum = 3 } } }), typeof(Community.QCItem)),
            ("FourDCollection", Set(() => new BackGetMyFourdVO { records = new List<MyFourd>
                { new MyFourd { shareRecordId = "s1", title = "Ann", createTime = "2026-12-01 10:00:00", expireTime = "2026-12-31 10:00:00" },
                  new MyFourd { shareRecordId = "s2", title = "Bob", createTime = "2026-12-02 10:00:00", expireTime = "2026-12-31 10:00:00" } } }), typeof(FourDCollection.QCItem)),
            ("GdLocation", Set(() => new BackGDVo { pois = new List<villagee>
                { new villagee { name = "Ann Court", address = "1 Road", location = "116.40,39.90", adcode = "110101" }, new villagee { name = "Bob Court", address = "2 Road", location = "116.41,39.91", adcode = "110101" } } }), typeof(village.SelectTempleItem)),
            ("MyPlan", Set(() => new LocalMyPlanOrders { pageNo = 1, pageSize = 10, totalCount = 2, totalPage = 1, orderslist = new List<Order>
                { new Order { orderId = "o1", orderNo = "1", houseId = "h1", villageName = "Ann Court" }, new Order { orderId = "o2", orderNo = "2", houseId = "h2", villageName = "Bob Court" } } }), typeof(MyPlan.HouseItem)),
            ("QFourD", Set(() => TwoFourD()), typeof(QFourD.QCItem)),
            ("SelectQFourD", First(() => TwoFourD()), typeof(SelectQFourD.QCItem)),
            ("SelectManus", Set(() => TwoFourD()), typeof(SelectManus.QCItem)),
            ("SeleQFamily", First(() => new BackFamilyMessageVO { pageNo = 1, pageSize = 10, totalCount = 2, totalPage = 1, records = new List<Family>
                { new Family { senderId = "9001", title = "Ann", content = "a", createTime = "2026-12-01 10:00:00" }, new Family { senderId = "9002", title = "Bob", content = "b", createTime = "2026-12-02 10:00:00" } } }), typeof(SeleQFamily.SysTemItem)),
            ("HouseTypeCollection", page => ((HouseTypeCollectionPage)page).RefreshData(new BackHotelListVO { pageNo = 1, pageSize = 10, totalCount = 2, totalPage = 1, records = new List<Hotel>
                { new Hotel { houseId = "h1", villageName = "Ann Court" }, new Hotel { houseId = "h2", villageName = "Bob Court" } } }), typeof(HouseTypeItem)),
            ("Share4DMessage", page => ((Share4DMessagePage)page).RefreshData(new Send4DMessageVO { receiverList = new List<User>(), houseShareList = new List<QFourD.QFourData>(),
                fourDCollectionData = new List<FourDCollection.FourDCollectionData> { new FourDCollection.FourDCollectionData("s1", "http://127.0.0.1/a.png"), new FourDCollection.FourDCollectionData("s2", "http://127.0.0.1/b.png") } }), typeof(ItemTemplateItem)),
            ("ShareMessage", page => ((ShareMessagePage)page).RefreshData(new Send4DMessageVO { receiverList = new List<User>(), fourDCollectionData = new List<FourDCollection.FourDCollectionData>(),
                houseShareList = new List<QFourD.QFourData> { new QFourD.QFourData("q1", "http://127.0.0.1/a.png"), new QFourD.QFourData("q2", "http://127.0.0.1/b.png") } }), typeof(ItemTemplateItem)),
            // SelectCity lists the app's own City table, read in its Start: one cell per city.
            ("SelectCity", page => { }, typeof(SelectCityItem)),
        };

        // The friend lists, whose tabs fill them again with a whole list, and a search's first page: it keeps its cells.
        static readonly string[] Refilled = { "NewQiFriend", "AddressBookFriend", "DToSelectFriend", "ShareToSelectFriend", "DemoToSelectFriend", "SelectManus" };

        // The data a caller shows these views with (their mediators read it on entering).
        static readonly Dictionary<string, object> ShowData = new Dictionary<string, object>
        {
            { "CommunitySelectList", "北京市" },
            { "CommunityYesHouseType", new CommunityListData("Ann Court", "", 2, "v1", "1 Road", "", 116.40, 39.90, null) },
            { "GdLocation", "116.40,39.90" },
        };

        /// <summary>
        /// Runs every case in turn, in one logged-in session: open the view, wait, give it its
        /// data, wait, then count the cells; a case fails when the count differs from its expected
        /// number.
        /// </summary>
        [Fact]
        public void EachListPageBuildsACellPerItem()
        {
            // Holds one line per failing view, either a wrong cell count with the cells that were
            // found, or an exception text.
            var failures = new List<string>();
            // The session lasts for the whole loop, so every view opens in the same program state,
            // one after another, and the session is disposed only after the last case.
            using (var app = new AppSession())
            {
                // Every case runs as this one freshly logged-in user.
                app.LoginAsNewUser();
                foreach (var c in Cases)
                {
                    // Any exception, from opening the view, from finding the page or from the give
                    // action, is caught per case, and the loop goes on with the next view.
                    try
                    {
                        object shown;
                        // A view with an entry in ShowData is opened with ui_show_view_data on
                        // LayerUI, carrying its value in a UIViewVO; every other view is opened by
                        // name alone.
                        if (ShowData.TryGetValue(c.view, out shown))
                            QCFacade.Instance().SendNotification("ui_show_view_data", new UIViewVO(c.view, "LayerUI", shown));
                        else QCFacade.Instance().SendNotification("ui_show_view", c.view);
                        // Runs two frames after the show notification and before the page is
                        // looked for.
                        app.Player.RunFrames(2);
                        // The search includes inactive children and matches the name Unity gives
                        // an instantiated prefab copy, e.g. QiFriendsPage(Clone); if no page
                        // matches, First throws, and that is recorded as this view's failure.
                        UIViewBase page = GameObject.Find("UIRoot").GetComponentsInChildren<UIViewBase>(true)
                            .First(p => p.name == c.view + "Page(Clone)");
                        // Hands the page its data the way the case's command or mediator would,
                        // either through SetData or through the page's own RefreshData.
                        c.give(page);
                        // Runs two more frames so the list can build its cells before they are
                        // counted.
                        app.Player.RunFrames(2);
                        // For these views, a second whole list of the same two items must replace
                        // the first one; if the cells were appended instead, the count would reach
                        // 4 and the case would fail.
                        if (Refilled.Contains(c.view))
                        {
                            c.give(page);
                            app.Player.RunFrames(2);
                        }
                        // A data cell is an active cell of the case's class (the share pages' trailing add cell is built
                        // from its own template, which carries an AddItem besides).
                        var cells = page.GetComponentsInChildren<Component>(true)
                            .Where(x => c.cell.IsInstanceOfType(x) && x.gameObject.activeInHierarchy && x.GetComponent<AddItem>() == null)
                            .Select(x => x.transform.parent.name + "/" + x.name).ToList();
                        // SelectCity is given nothing, because its page fills itself from the city
                        // table; it therefore expects one cell per entry in CityListDataManager,
                        // while every other case expects 2.
                        int expected = c.view == "SelectCity" ? CityListDataManager.Instance.Count : 2;
                        // An expected count of zero also fails, so an empty city table cannot pass
                        // with zero cells; the message names each cell as parent/name so that
                        // extra or missing cells can be seen, e.g. "NewQiFriend: 4 cells: ...".
                        if (cells.Count != expected || expected == 0) failures.Add(c.view + ": " + cells.Count + " cells: " + string.Join(", ", cells));
                    }
                    catch (Exception e) { failures.Add(c.view + ": " + e); }
                }
            }
            // Fails only after every case has run, listing all the failures, one per line.
            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }
    }
}
