using System;
using System.Linq;
using FENVALIX.Server;
using UnityEngine;
using Xunit;

namespace FENVALIX.Tests.Jobs
{
    /// <summary>
    /// Jobs F, G and H of jobs.md: the home screen's house, communities and house types, plans,
    /// favourites and orders, run from the Player's start against the backend stand-in and its
    /// made houses (Riverside Garden in Beijing: a free 1-room plan and a paid 2-room one).
    /// </summary>
    public class HouseJobTests
    {
        const string House1 = "313721786082710001", House3 = "313721786082710003";
        /// <summary>
        /// Path prefixes of the pages, each ending in a slash so that a child path can be appended
        /// directly.
        /// </summary>
        const string Map = "LayerUI/CommunitySelectMapPage(Clone)/";
        const string List = "LayerUI/CommunitySelectListPage(Clone)/";
        const string Types = "LayerUI/CommunityYesHouseTypePage(Clone)/Center/YesHouseImage/";
        const string Info = "LayerUI/CommunityInfoPage(Clone)/Center/";

        /// <summary>
        /// GameObject.Find returns null when no active UIRoot exists, so the .transform access then
        /// throws; Transform.Find returns null for a missing path.
        /// </summary>
        static Transform Node(string path) { return GameObject.Find("UIRoot").transform.Find(path); }
        /// <summary>
        /// A missing node and an inactive one both count as not shown, so Assert.False(Shown(...))
        /// also passes when the node was never built.
        /// </summary>
        static bool Shown(string path) { Transform t = Node(path); return t != null && t.gameObject.activeInHierarchy; }
        /// <summary>
        /// Throws if the node is missing or has no UI Text, which fails the test at that point.
        /// </summary>
        static string TextOf(string path) { return Node(path).GetComponent<UnityEngine.UI.Text>().text; }

        /// <summary>
        /// Room names of the house the scene has loaded, sorted ordinally so the asserts do not
        /// depend on scene order.
        /// </summary>
        static string[] Rooms()
        {
            // Ordinal order compares UTF-16 units: 主 (U+4E3B) sorts before 客 (U+5BA2), giving {
            // "主卧", "客餐厅" }, and 卧 (U+5367) before 客, giving { "卧室", "客餐厅" }.
            return FENVALIX.House.House.instance.GetControllers<FENVALIX.House.Room>()
                .Select(r => r.GetModel<FENVALIX.House.RoomModel>().displayName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        /// <summary>Find tab → search → the Beijing communities named "Riverside".</summary>
        static void SearchRiverside(AppSession app)
        {
            // The waits between taps let each page be instantiated before the next command
            // addresses a node inside it.
            app.Do("wait 1", "tap Layernagation/NagationPage(Clone)/Down/Find", "wait 0.5",
                   "tap LayerUI/FindMainPage(Clone)/Button_Find", "wait 0.5",
                   "tap " + Map + "SelectBox/SelectBtn", "wait 0.5",
                   "type " + List + "Center/SelectBox/InputField Riverside");
            // The result list fills from a server reply, so this polls for up to 5 s instead of
            // relying on a fixed wait.
            app.WaitFor("Riverside Garden");
        }

        /// <summary>As SearchRiverside, then the community's house types and the first one's details.</summary>
        internal static void OpenFirstHouseType(AppSession app)
        {
            // Requires a logged-in session with the bottom bar shown, because the search starts
            // from the Find tab.
            SearchRiverside(app);
            // SelectTemplate is the row the search for "Riverside" filled.
            app.Do("tap " + List + "Center/Content/QCList/Container/SelectTemplate");
            app.WaitFor("LayerUI/CommunityYesHouseTypePage(Clone)");
            app.Do("wait 0.5", "tap " + Types + "Content/QCList/Container/TwoItem/Item1/Avatar");
            // The area text 40平米 appears once the details page has its data; the wait after it
            // lets the remaining loads finish.
            app.WaitFor("40平米");
            app.Do("wait 1");
        }

        /// <summary>The logged-in user has this house type among their favourites on the server.</summary>
        static void Favourite(AppSession app, FENVALIX.Server.User me, string houseId)
        {
            // The key format "userId|houseId" is the one G4 and H1 look for in houseStore after
            // the app's own favourite and delete requests.
            lock (app.Server.Store) app.Server.Store.houseStore.Add(me.userId + "|" + houseId);
        }

        [Fact]
        public void F1_HomeScreenLoadsTheDefaultHouseWhenNoHomeIsSet()
        {
            // A new user has no homeHouseId, so the home screen offers CreateMyHome and loads the
            // default house with rooms 主卧 and 客餐厅.
            using (var app = new AppSession())
            {
                app.LoginAsNewUser();
                app.Do("wait 1");
                Assert.True(Shown("LayerUI/QCHomeUIPage(Clone)/QCHomeUINavigationPage(Clone)/CreateMyHome"));
                Assert.Equal(new[] { "主卧", "客餐厅" }, Rooms());
            }
        }

        [Fact]
        public void F1_HomeScreenLoadsMyHouseWhenAHomeIsSet()
        {
            using (var app = new AppSession())
            {
                // The user and the home are seeded before login, so that the first home-screen
                // load already sees homeHouseId; LoginAsNewUser is not usable here because it logs
                // in at once.
                lock (app.Server.Store)
                {
                    var me = app.Server.Store.NewUser("13800000002", "86", "", "secret1");
                    app.Server.Store.homeHouses.Add(new HomeHouse { id = "9001", houseId = House1, ownerId = me.userId });
                    me.homeHouseId = "9001";
                }
                app.Do("type LayerUI/QCLoginPage(Clone)/Center/UserInputText/UserNameInput 13800000002",
                       "type LayerUI/QCLoginPage(Clone)/Center/PasswordInputText/PassWordInput secret1",
                       "tap LayerUI/QCLoginPage(Clone)/Center/LoginBtn");
                // The download toast marks that the home plan's file was fetched; the extra second
                // lets the scene build its rooms.
                app.WaitFor("户型下载成功");
                app.Do("wait 1");
                // 卧室 rather than the default house's 主卧 shows that House1, not the default house,
                // was loaded.
                Assert.Equal(new[] { "卧室", "客餐厅" }, Rooms());

                // Loaded again from the MyHome tab in the same run.
                app.Do("tap Layernagation/NagationPage(Clone)/Down/My", "wait 0.5", "tap Layernagation/NagationPage(Clone)/Down/MyHome", "wait 2");
                Assert.Equal(new[] { "卧室", "客餐厅" }, Rooms());
                // Exceptions holds every message logged with LogType.Exception; joining them makes
                // the failure show each one.
                Assert.True(app.Exceptions.Count == 0, string.Join("\n", app.Exceptions));
            }
        }

        [Fact]
        public void F2_CreateMyHomeStartsAtTheCommunityMap()
        {
            using (var app = new AppSession())
            {
                app.LoginAsNewUser();
                app.Do("wait 1", "tap LayerUI/QCHomeUIPage(Clone)/QCHomeUINavigationPage(Clone)/CreateMyHome", "wait 0.5");
                Assert.True(Shown(Map + "SelectBox/SelectBtn"));
                Assert.True(StandInDevice.MapShown);
            }
        }

        [Fact]
        public void G1_LocationShowsOnTheMapAndACityCanBePicked()
        {
            using (var app = new AppSession())
            {
                app.LoginAsNewUser();
                app.Do("tap Layernagation/NagationPage(Clone)/Down/Find", "wait 0.5",
                       "tap LayerUI/FindMainPage(Clone)/Button_Find", "wait 0.5");
                // The failure message prints the map's state and markers for diagnosis.
                Assert.True(StandInDevice.MapShown, StandInDevice.MapShown + " " + StandInDevice.MapShowsLocationMarker + " " + string.Join(";", StandInDevice.MapMarkers.Values));
                Assert.Contains(StandInDevice.MapMarkers.Values, m => m.Contains("当前位置"));
                app.Do("tap " + Map + "SelectBox/SelectCityBtn", "wait 0.5");
                app.WaitFor("当前城市: 北京");
                // The row named "01" is the one for 上海, as the next assert checks on the city
                // button.
                app.Do("tap LayerUI/SelectCityPage(Clone)/Center/Scroller/Container/01/CityBtn", "wait 0.5");
                Assert.Equal("上海", TextOf(Map + "SelectBox/SelectCityBtn/Image/CityName"));
                // The search then runs in the picked city, though the phone is in Beijing.
                app.Do("tap " + Map + "SelectBox/SelectBtn", "wait 0.5", "type " + List + "Center/SelectBox/InputField Hillside");
                app.WaitFor("Hillside Court");
            }
        }

        [Fact]
        public void G2_SearchFindsACommunityOfMyCityByName()
        {
            using (var app = new AppSession())
            {
                app.LoginAsNewUser();
                SearchRiverside(app);
                // One screen snapshot serves both asserts, so they judge the same frame.
                string screen = app.Screen();
                Assert.Contains("CommunityInfo: Made data: a small estate by the river.", screen);
                // Hillside Court is found only when 上海 is picked (G1), so its absence shows the
                // search keeps to the current city.
                Assert.DoesNotContain("Hillside Court", screen);
            }
        }

        [Fact]
        public void G3_ACommunityListsItsHouseTypesAndTheRoomFilterNarrowsThem()
        {
            using (var app = new AppSession())
            {
                app.LoginAsNewUser();
                SearchRiverside(app);
                app.Do("tap " + List + "Center/Content/QCList/Container/SelectTemplate", "wait 0.5");
                Assert.Contains("Title: Riverside Garden", app.Screen());
                Assert.True(Shown(Types + "Content/QCList/Container/TwoItem"));
                // After the room filter, only the OneItem row is shown and the TwoItem row is
                // hidden.
                app.Do("tap " + Types + "HouseSelect/Tworesidence", "wait 0.5");
                Assert.True(Shown(Types + "Content/QCList/Container/OneItem"));
                Assert.False(Shown(Types + "Content/QCList/Container/TwoItem"));

                // Back from a house type's details no filter is left, and one tap on a refilled
                // cell asks for the details once.
                app.Do("tap " + Types + "Content/QCList/Container/OneItem/Item1/Avatar");
                app.WaitFor("49.5平米");
                app.Do("wait 0.5", "tap LayerUI/CommunityInfoPage(Clone)/Top/BackBtn", "wait 0.5");
                // The area filter refills the list with the TwoItem row, and that refilled cell is
                // the one tapped next.
                app.Do("tap " + Types + "AreaSelect/Area50below", "wait 0.5");
                Assert.True(Shown(Types + "Content/QCList/Container/TwoItem"));
                // Recording starts only now, so only requests sent by the tap below are counted;
                // the handler then stays attached for the rest of the session.
                var sent = app.RecordRequests();
                app.Do("tap " + Types + "Content/QCList/Container/TwoItem/Item1/Avatar");
                app.WaitFor("40平米");
                // Assert.Single fails on a duplicated info request as well as on a missing one.
                Assert.Single(sent, api => api == "build/house/v1/house/info");
            }
        }

        [Fact]
        public void G4_AHouseTypeShowsItsDetailsAndCanBeFavourited()
        {
            using (var app = new AppSession())
            {
                var me = app.LoginAsNewUser();
                OpenFirstHouseType(app);
                Assert.Contains("HouseWear: 1居室", app.Screen());
                // Polls up to 50 frames of 0.1 s until the image's sprite texture is 8 pixels
                // wide.
                app.WaitForPicture(Info + "CommunityInfo/HouseImage", 8);   // the backend's picture of the house type
                app.Do("tap " + Info + "CommunityInfo/HouseImage/Button", "wait 0.5");
                // The favourite toggle turns on after the tap, and the next assert checks that the
                // server stored the key as well.
                Assert.True(Node(Info + "CommunityInfo/HouseImage/CB").GetComponent<UnityEngine.UI.Toggle>().isOn);
                Assert.Contains(me.userId + "|" + House1, app.Server.Store.houseStore);
            }
        }

        [Fact]
        public void G5_F10_AFreePlanDownloadsIntoMyPlans()
        {
            using (var app = new AppSession())
            {
                var me = app.LoginAsNewUser();
                OpenFirstHouseType(app);
                // The plan is free, so the tap downloads it at once; afterwards the app shows My
                // plans, which lists the community's name.
                app.Do("tap " + Info + "CommunityInfo/DownLoadBtn");
                app.WaitFor("户型下载成功");
                app.WaitFor("VillageName: Riverside Garden");
                // The download is recorded on the server as a homeHouses entry owned by the user.
                Assert.Contains(app.Server.Store.homeHouses, h => h.ownerId == me.userId && h.houseId == House1);
            }
        }

        // The list's rows are copies of its hidden template; the Player's "#k" takes the k-th shown one.
        const string Item = "LayerUI/HouseTypeCollectionPage(Clone)/Center/Center/Scroll View/Viewport/Content/HouseTypeItem(Clone)";

        static void OpenHouseTypeCollection(AppSession app)
        {
            // My tab → My collection → the house-type collection, whose list is filled from the
            // server's favourites.
            app.Do("wait 1", "tap Layernagation/NagationPage(Clone)/Down/My", "wait 0.5",
                   "tap LayerUI/MyPage(Clone)/Center/MyCollectionBtn", "wait 0.5",
                   "tap LayerUI/MyCollectionPage(Clone)/Center/HotelCollectionBtn");
            // The village name appears only once the list has been filled from the reply.
            app.WaitFor("VillageName: Riverside Garden");
            app.Do("wait 0.5");
        }

        // One session for both: the collection page fills its list only on the first reply of the
        // app's lifetime (a static flag), as a phone runs the app once.
        [Fact]
        public void H1_H2_H3_FavouritesAreListedOneBecomesMyHomeAnotherIsRemoved()
        {
            using (var app = new AppSession())
            {
                var me = app.LoginAsNewUser();
                // Both favourites and House1's home entry are seeded before the collection opens,
                // since its list fills only on the first reply.
                Favourite(app, me, House1);
                Favourite(app, me, House3);
                // House1 already counts as downloaded with home id 9001, whereas House3 does not,
                // so making House3 the home has to download it.
                lock (app.Server.Store) app.Server.Store.homeHouses.Add(new HomeHouse { id = "9001", houseId = House1, ownerId = me.userId });
                OpenHouseTypeCollection(app);
                Assert.Contains("VillageName: Hillside Court", app.Screen());

                // A free plan not yet downloaded is fetched when it becomes my home; the app then
                // shows my collection, and its plans again.
                app.Do("tap " + Item + "#2/SettingMyHomeBtn", "wait 0.5",
                       "tap LayerPopup/IsSettingMyHomePopPage(Clone)/Image/RetrievePassword", "wait 0.5",
                       "tap LayerPopup/HouseCollectionPOPPage(Clone)/Image/RetrievePassword");
                // The toast shows that House3's plan was fetched, and the next assert checks the
                // new homeHouses entry on the server.
                app.WaitFor("户型下载成功");
                Assert.Contains(app.Server.Store.homeHouses, h => h.ownerId == me.userId && h.houseId == House3);
                // Reopening the collection shows the list again after the app moved to My
                // collection.
                app.Do("wait 0.5", "tap LayerUI/MyCollectionPage(Clone)/Center/HotelCollectionBtn", "wait 1");

                app.Do("tap " + Item + "/SettingMyHomeBtn", "wait 0.5");
                app.Do("tap LayerPopup/IsSettingMyHomePopPage(Clone)/Image/RetrievePassword", "wait 0.5");
                // Choosing House1 reuses its existing home entry 9001 rather than adding another.
                Assert.Equal("9001", me.homeHouseId);
                app.WaitFor("SettingMyHomeBtn/Text: 我家4D户型");

                app.Do("wait 0.5");
                // The second shown row is House3's; after confirming, only its favourite key is
                // gone from the server.
                app.Do("tap " + Item + "#2/DeleteBtn", "wait 0.5");
                app.Do("tap LayerPopup/IsDeletePopPage(Clone)/Image/OkBtn", "wait 0.5");
                Assert.DoesNotContain(me.userId + "|" + House3, app.Server.Store.houseStore);
                Assert.Contains(me.userId + "|" + House1, app.Server.Store.houseStore);

                app.Do("wait 0.5");
                // The first shown row opens that house type's details, and its 4D button downloads
                // and loads it.
                app.Do("tap " + Item + "#1", "wait 0.5");
                app.WaitFor("HouseNum: 1居室");
                app.Do("tap LayerUI/HouseDetailsPage(Clone)/Center/CreatCommunity/HouseImage/Btn_4D");
                app.WaitFor("户型下载成功");
                app.Do("wait 1");
                // The house opens in the aerial view with House1's rooms, the same rooms F1 finds
                // for a user whose home is House1.
                Assert.Equal(StateID.QCHomeUIMyHomePage_AerialView, HouseModelController.instance.statid);
                Assert.Equal(new[] { "卧室", "客餐厅" }, Rooms());
                Assert.True(app.Exceptions.Count == 0, string.Join("\n", app.Exceptions));
            }
        }

        [Fact]
        public void H4_MyOrdersListAReadyPlanWhichDownloads()
        {
            using (var app = new AppSession())
            {
                var me = app.LoginAsNewUser();
                // The seeded order's type and status are the values for which the orders list
                // shows the 下载户型 state awaited below.
                lock (app.Server.Store)
                    app.Server.Store.orders.Add(new FENVALIX.Server.Order
                    {
                        orderId = "7001", orderNo = "N7001", userId = me.userId, houseId = House1, orderType = 2, orderStatus = 3, createTime = Store.Now(),
                    });
                app.Do("wait 1", "tap Layernagation/NagationPage(Clone)/Down/My", "wait 0.5", "tap LayerUI/MyPage(Clone)/Center/MyOrderBtn");
                app.WaitFor("StateText: 下载户型");
                Assert.Contains("Number: N7001", app.Screen());
                // Opened again, the list fills its cells again; one tap downloads once.
                app.Do("wait 0.5", "tap LayerUI/MyPlanPage(Clone)/Over/Back", "wait 0.5", "tap LayerUI/MyPage(Clone)/Center/MyOrderBtn", "wait 1");
                // Recording starts after the reopen, so only the Statas tap's requests count, and
                // Single catches a doubled download.
                var sent = app.RecordRequests();
                app.Do("tap LayerUI/MyPlanPage(Clone)/Down/Viewport/Container/House/Statas");
                app.WaitFor("StateText: 下载完成");
                Assert.Single(sent, api => api == "build/house/v1/housefile/download");
                // The downloaded plan is recorded on the server as the user's homeHouses entry for
                // House1.
                Assert.Contains(app.Server.Store.homeHouses, h => h.ownerId == me.userId && h.houseId == House1);
            }
        }

        [Fact]
        public void G7_AFloorPlanPhotoBecomesANewHouseTypeOfTheCommunity()
        {
            const string Upload = "LayerUI/CommunityUploadHouseTypePage(Clone)/Center/CommunityUploadHouseType/";
            using (var app = new AppSession())
            {
                var me = app.LoginAsNewUser();
                SearchRiverside(app);
                app.Do("tap " + List + "Center/Content/QCList/Container/SelectTemplate", "wait 1",
                       "tap " + Types + "Bottom/CreatHouseTypeBtn");
                app.WaitFor("LayerUI/CommunityUploadHouseTypePage(Clone)");
                app.Do("wait 1", "tap " + Upload + "HouseSelect/Tworesidence",
                       "type " + Upload + "GameObject/InputField 60",
                       "tap " + Upload + "FreeUploadBtn");
                app.WaitFor("LayerUI/CommunityCreatCommunityAndHousePage(Clone)");
                // Single fails if the upload created no house or more than one for this user.
                var house = app.Server.Store.houses.Single(h => h.uploaderId == me.userId);
                // A tuple compares room count, area and community in a single assert and shows all
                // three values on failure.
                Assert.Equal((2, 60.0, "313721786082700001"), (house.roomNum, house.area, house.villageId));
                // A non-empty upload URL shows that the floor-plan photo reached the backend.
                Assert.NotEmpty(house.userUploadUrl);
            }
        }

        [Fact]
        public void G6_ACommunityNotFoundCanBeCreated()
        {
            const string Form = "LayerUI/CommunityCreatCommunityPage(Clone)/Center/CreatCommunity/Content/";
            using (var app = new AppSession())
            {
                var me = app.LoginAsNewUser();
                // "Lakeview" matches no community, so the list offers NotFindBtn and leads to the
                // creation form.
                app.Do("wait 1", "tap Layernagation/NagationPage(Clone)/Down/Find", "wait 0.5",
                       "tap LayerUI/FindMainPage(Clone)/Button_Find", "wait 0.5",
                       "tap " + Map + "SelectBox/SelectBtn", "wait 0.5",
                       "type " + List + "Center/SelectBox/InputField Lakeview", "wait 1",
                       "tap " + List + "Center/Content/QCList/Container/Floor/NotFindBtn", "wait 0.5",
                       "tap LayerUI/CommunityNoCommunityPage(Clone)/Center/NoCommunity/CreatCommunityBtn", "wait 0.5",
                       "type " + Form + "Adress/CommunityAdressInputField Nowhere");
                // An address the backend cannot place brings the prompt 请填写详细地址.
                app.WaitFor("请填写详细地址");
                app.Do("type " + Form + "Adress/CommunityAdressInputField 5 Lake Road, Chaoyang, Beijing", "wait 0.5",
                       "tap " + Form + "Adress/MapIconBtn");
                // The map picker lists the communities around the place the address names.
                app.WaitFor("GdLocationPage(Clone)/Bottom/QCList/Container/AdressTemplate/Name: Riverside Garden");
                // Back from the map picker, the name is typed and the address typed again before
                // the form is submitted.
                app.Do("tap LayerUI/GdLocationPage(Clone)/Top/Back", "wait 0.5",
                       "type " + Form + "Name/CommunityNameInputField Lakeview Towers",
                       "type " + Form + "Adress/CommunityAdressInputField 5 Lake Road, Chaoyang, Beijing", "wait 0.5",
                       "tap " + Form + "SubmitBtn");
                app.WaitFor("TipsText: Lakeview Towers已创建");
                // Single fails unless exactly one community was created by this user.
                var village = app.Server.Store.villages.Single(v => v.creatorId == me.userId);
                Assert.Equal(("Lakeview Towers", "5 Lake Road, Chaoyang, Beijing"), (village.name, village.addr));
                // The typed address was placed in its city, so the app's own search there finds the new community.
                Assert.Equal(("110100", "110105", 116.4431), (village.cityAdcode, village.countyAdcode, village.longitude));
                // Backing out three pages returns to the search list, where the new community must
                // now be found.
                app.Do("tap LayerUI/CommunityCreatSuccessPage(Clone)/Top/BackBtn", "wait 0.5",
                       "tap LayerUI/CommunityCreatCommunityPage(Clone)/Top/BackBtn", "wait 0.5",
                       "tap LayerUI/CommunityNoCommunityPage(Clone)/Top/BackBtn", "wait 0.5",
                       "type " + List + "Center/SelectBox/InputField Lakeview");
                app.WaitFor("Lakeview Towers");
            }
        }

        [Fact]
        public void G8_AHouseTypesCommunityShowsOnTheMap()
        {
            using (var app = new AppSession())
            {
                app.LoginAsNewUser();
                OpenFirstHouseType(app);
                app.Do("tap " + Info + "Information/MapAdressBtn");
                app.WaitFor("LayerUI/NavMapPage(Clone)");
                app.Do("wait 0.5");
                Assert.True(StandInDevice.MapShown);
                Assert.Contains(StandInDevice.MapMarkers.Values, m => m.Contains("116.4431") && m.Contains("39.9219"));
            }
        }
    }
}
