// Stand-in for the app's backend (see README): villages, houses, download and upload orders, the
// house collection, the home house and file upload. Model files come only from data/houses.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace FENVALIX.Server
{
    public partial class BackendServer
    {
        static readonly double[][] AreaPeriods =
        {
            new[] { 0.0, double.MaxValue }, new[] { 0.0, 50 }, new[] { 50.0, 70 }, new[] { 70.0, 90 }, new[] { 90.0, 110 },
            new[] { 110.0, 130 }, new[] { 130.0, 150 }, new[] { 150.0, 200 }, new[] { 200.0, double.MaxValue },
        };

        /// <summary>roomNum 0 any, 5 five or more; areaPeriod 0 any, 1..8 the client's area bands.</summary>
        static bool Filter(House h, Req r)
        {
            int rooms = r.Int("roomNum"), period = r.Int("areaPeriod");
            if (rooms > 0 && (rooms >= 5 ? h.roomNum < 5 : h.roomNum != rooms)) return false;
            if (period < 0 || period >= AreaPeriods.Length) return true;
            return h.area >= AreaPeriods[period][0] && h.area < AreaPeriods[period][1];
        }

        static string AddrFull(Village v) { return v.provinceName + v.cityName + v.countyName + v.addr; }
        static string HouseFile(HomeHouse hh) { return "/homehouse/" + hh.id + "/house.json"; }

        Order NewOrder(User u, string houseId, int type, int status, double amount)
        {
            Order o = new Order
            {
                orderId = Store.NextId(), orderNo = DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + Store.orders.Count.ToString("D4", CultureInfo.InvariantCulture),
                userId = u.userId, houseId = houseId, orderType = type, orderStatus = status, payAmount = amount, createTime = Store.Now(),
            };
            Store.orders.Add(o);
            return o;
        }

        House MyHouse(Req r)
        {
            House h = Store.HouseById(r["houseId"]) ?? throw Fail(5000, "house not found");
            if (h.uploaderId != r.U.userId) throw Fail(5001, "not your house");
            return h;
        }

        void MapHouses()
        {
            Map("resource/village/v1/search", Auth.Login, r =>
            {
                string name = r["name"].Trim(), adcode = r["adcode"].Trim();
                return new
                {
                    villageList = Store.villages
                        .Where(v => name.Length == 0 || v.name.Contains(name) || v.aliases.Contains(name))
                        .Where(v => adcode.Length == 0 || new[] { v.countryAdcode, v.provinceAdcode, v.cityAdcode, v.countyAdcode }.Contains(adcode))
                        .Select(v => new
                        {
                            v.name, addrFullInfo = AddrFull(v), houseCount = Store.houses.Count(h => h.villageId == v.id && h.status == 2),
                            v.id, v.aliases, v.description, v.longitude, v.latitude,
                        }).ToList(),
                };
            });
            Map("resource/village/v1/check/save", Auth.Login, r =>
            {
                if (r["name"].Trim().Length == 0) throw Fail(1, "village name is empty");
                double lon = r.Dbl("longitude"), lat = r.Dbl("latitude");
                if (Math.Abs(lon) > 180 || Math.Abs(lat) > 90) throw Fail(1, "bad coordinates");
                Village v = new Village
                {
                    id = Store.NextId(), name = r["name"].Trim(), description = r["description"], addr = r["addr"], creatorId = r.U.userId,
                    countryAdcode = r["countryAdcode"], provinceAdcode = r["provinceAdcode"], cityAdcode = r["cityAdcode"], countyAdcode = r["countyAdcode"],
                    longitude = lon, latitude = lat,
                };
                Store.villages.Add(v);
                return new { villageId = v.id };
            });
            Map("resource/house/v1/list", Auth.Login, r =>
                Page(Store.houses.Where(h => h.villageId == r["id"] && h.status == 2 && Filter(h, r)), r,
                    h => new { h.area, h.roomNum, h.houseId, h.housePicUrl }, "pagesize"));
            Map("build/house/v1/house/info", Auth.Login, r =>
            {
                House h = Store.HouseById(r["id"]) ?? throw Fail(5000, "house not found");
                Village v = Store.VillageById(h.villageId);
                return new
                {
                    v.name, addrFullInfo = AddrFull(v), v.longitude, v.latitude, h.roomNum, h.area, h.housePicUrl,
                    isStore = Store.houseStore.Contains(r.U.userId + "|" + h.houseId) ? 1 : 0,
                };
            });
            Map("build/user/v1/store/house/update", Auth.Login, r =>
            {
                House h = Store.HouseById(r["houseId"]) ?? throw Fail(5000, "house not found");
                if (r.Int("type") == 1) Store.houseStore.Add(r.U.userId + "|" + h.houseId);
                else Store.houseStore.Remove(r.U.userId + "|" + h.houseId);
                return null;
            });
            Map("build/user/v1/store/house/list", Auth.Login, r =>
            {
                var mine = Store.houses.Where(h => Store.houseStore.Contains(r.U.userId + "|" + h.houseId) && Filter(h, r));
                return Page(mine, r, h =>
                {
                    Village v = Store.VillageById(h.villageId);
                    HomeHouse hh = Store.homeHouses.FirstOrDefault(x => x.ownerId == r.U.userId && x.houseId == h.houseId);
                    Order o = Store.orders.LastOrDefault(x => x.userId == r.U.userId && x.houseId == h.houseId && x.orderType != 1);
                    return new
                    {
                        h.houseId, villageName = v.name, addrFullInfo = AddrFull(v), v.longitude, v.latitude, h.roomNum, h.area, h.housePicUrl,
                        orderId = o == null ? "" : o.orderId, status = hh == null ? 0 : 1,
                        isMyHome = hh != null && r.U.homeHouseId == hh.id ? 1 : 0, homeHouseId = hh == null ? "" : hh.id,
                    };
                });
            });
            Map("build/user/v1/home/update", Auth.Login, r =>
            {
                HomeHouse hh = Store.HomeHouseById(r["homeHouseId"]) ?? throw Fail(5000, "home house not found");
                if (hh.ownerId != r.U.userId) throw Fail(5001, "not your house");
                r.U.homeHouseId = hh.id;
                return null;
            });
            Map("build/house/v1/order/build", Auth.Login, r =>
            {
                House h = Store.HouseById(r["houseId"]);
                if (h == null || h.status != 2) throw Fail(5000, "house not available");
                var own = Store.orders.Where(o => o.userId == r.U.userId && o.houseId == h.houseId && o.orderType == 2).ToList();
                Order done = own.FirstOrDefault(o => o.orderStatus == 3);
                if (done != null) return new { done.orderId, isFree = 1 };
                Order unpaid = own.FirstOrDefault(o => o.orderStatus == 0);
                if (unpaid != null) return new { unpaid.orderId, isFree = 0 };
                Order order = NewOrder(r.U, h.houseId, 2, h.price > 0 ? 0 : 3, h.price);
                return new { order.orderId, isFree = h.price > 0 ? 0 : 1 };
            });
            Map("build/house/v1/housefile/download", Auth.Login, r =>
            {
                Order o = Store.orders.FirstOrDefault(x => x.orderId == r["orderId"] && x.userId == r.U.userId) ?? throw Fail(5000, "order not found");
                if (o.orderStatus != 3) throw Fail(4104, "order is not downloadable yet");
                HomeHouse hh = Store.homeHouses.FirstOrDefault(x => x.ownerId == r.U.userId && x.houseId == o.houseId);
                if (hh == null) Store.homeHouses.Add(hh = new HomeHouse { id = Store.NextId(), houseId = o.houseId, ownerId = r.U.userId });
                Store.houseStore.Add(r.U.userId + "|" + o.houseId);
                return new { houseFileUrl = HouseFile(hh), homeHouseId = hh.id };
            });
            Map("resource/house/v1/user/home/get", Auth.Session, r =>
            {
                HomeHouse hh = Store.HomeHouseById(r["homeHouseId"]) ?? throw Fail(5000, "home house not found");
                House h = Store.HouseById(hh.houseId);
                return new { houseFileUrl = HouseFile(hh), direction = h.direction.ToString(CultureInfo.InvariantCulture) };
            });
            Map("build/house/v1/add/isfree/get", Auth.Login, r =>
                new { isFree = Store.orders.Any(o => o.userId == r.U.userId && o.orderType == 1) ? 0 : 1 });
            Map("resource/house/v1/check/save", Auth.Login, r =>
            {
                Village v = Store.VillageById(r["villageId"]) ?? throw Fail(5000, "village not found");
                double area = r.Dbl("area");
                int rooms = r.Int("roomNum");
                if (area <= 0 || rooms < 1 || rooms > 5 || r["userUploadUrl"].Length == 0) throw Fail(1, "area, room number and picture are required");
                if (r["houseId"].Length > 0)
                {
                    House old = MyHouse(r);
                    old.villageId = v.id; old.area = area; old.roomNum = rooms; old.userUploadUrl = r["userUploadUrl"]; old.status = 0;
                    Order again = Store.orders.Last(o => o.houseId == old.houseId && o.orderType == 1);
                    if (again.orderStatus == -1) again.orderStatus = 1;
                    return new { again.orderId, isFree = 1 };
                }
                bool free = !Store.orders.Any(o => o.userId == r.U.userId && o.orderType == 1);
                House h = new House
                {
                    houseId = Store.NextId(), villageId = v.id, roomNum = rooms, area = area, userUploadUrl = r["userUploadUrl"],
                    housePicUrl = r["userUploadUrl"], uploaderId = r.U.userId, status = 0,
                };
                Store.houses.Add(h);
                Order order = NewOrder(r.U, h.houseId, 1, free ? 1 : 0, free ? 0 : Store.config.uploadPrice);
                return new { order.orderId, isFree = free ? 1 : 0 };
            });
            Map("resource/house/v1/check/get", Auth.Login, r =>
            {
                House h = MyHouse(r);
                Village v = Store.VillageById(h.villageId);
                return new
                {
                    h.houseId, h.area, h.roomNum, h.userUploadUrl, v.provinceName, v.cityName, v.countyName,
                    villageName = v.name, villageId = v.id, v.latitude, v.longitude, v.addr,
                };
            });
            Map("build/user/v1/order/list", Auth.Login, r =>
                Page(Store.orders.Where(o => o.userId == r.U.userId).Reverse(), r, o =>
                {
                    House h = Store.HouseById(o.houseId);
                    return new
                    {
                        o.createTime, h.area, o.houseId, h.userUploadUrl, o.orderId, o.orderNo, o.orderStatus, o.orderType, o.payAmount, h.roomNum,
                        villageName = Store.VillageById(h.villageId).name, h.housePicUrl,
                    };
                }));
            // Upload: multipart with moduleName (or module) and one or more file parts; a session is optional.
            Map("resource/common/v1/static/file/upload", Auth.None, r =>
            {
                string module = r["moduleName"].Length > 0 ? r["moduleName"] : r["module"].Length > 0 ? r["module"] : "common";
                string owner = r.AuthCode != null && Store.sessions.TryGetValue(r.AuthCode, out Session s) ? s.userId : null;
                if (r.Files.Count == 0) throw Fail(1, "no file");
                return r.Files.Select(f =>
                {
                    string ext = Path.GetExtension(f.fileName);
                    string rel = "/" + module + "/" + DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "/" + Store.NextId() + (ext.Length > 0 ? ext : ".png");
                    string type = f.contentType.Length > 0 && f.contentType != "application/octet-stream" ? f.contentType : ext.Length == 0 || ext == ".png" ? "image/png" : "application/octet-stream";
                    Store.uploads[rel] = new Upload { bytes = f.bytes, contentType = type, ownerId = owner };
                    return new { moduleName = module, size = (long)f.bytes.Length, type, visitUrl = BaseUrl + "/static/resource" + rel };
                }).ToList();
            });
        }
    }
}
