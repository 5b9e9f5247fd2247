// Stand-in for the app's backend (see README): the in-memory store behind every route, loaded
// with the small made data of stubs/Server/data/seed.json at start.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace FENVALIX.Server
{
    public class User
    {
        public string userId, uid, mobile = "", areaCode = "", email = "", pwdHash = "", nickName, avatar = "";
        public string qrCode, imToken, homeHouseId = "", createTime, payPwdHash = "";
        public int sex, appId = 6;   // the app the account was made in: 6, 7 or 9
        public double amount;   // wallet balance in coins
    }

    public class Session { public string authCode, userId; public Dictionary<string, string> device; }
    public class Code { public string code, purpose; public DateTime expires; }
    public class OutboxItem { public string to, code, purpose, time; }
    public class Buddy { public string id, userId, buddyUserId, note = ""; public int isCome = 1, showMessage = 1; }
    public class Invite { public string id, fromId, toId, content = "", updateTime; public int appId, status; public DateTime updated; }

    public class Village
    {
        public string id, name, aliases = "", description = "", addr = "", creatorId = "";
        public string countryAdcode = "100000", provinceAdcode = "", cityAdcode = "", countyAdcode = "";
        public string provinceName = "", cityName = "", countyName = "";
        public double longitude, latitude;
        public int status;   // 0 pending review, 1 checked; both are searchable
    }

    public class House
    {
        public string houseId, villageId, housePicUrl = "", userUploadUrl = "", uploaderId = "", modelFolder = "";
        public int roomNum, status;   // status: 0 checking, 1 being made, 2 ready, -1 rejected
        public double area, direction, price;
    }

    public class HomeHouse { public string id, houseId, ownerId; }
    public class Order { public string orderId, orderNo, userId, houseId, createTime; public int orderType, orderStatus; public double payAmount; }
    public class Payment { public string payId, orderId; public double amount; public bool paid; }
    public class Bill { public string id, userId, createTime; public int type; public double amount, afterAmount; }
    public class Recharge { public string id, userId, templateId, tradeType, state = "UNPAID"; public double yuan, coins; }

    public class ShareData
    {
        public string id, userId, homeHouseId, coverUrl, title, extendData, createTime;
        public int type, roomType, status, isShared, isDeleted;
    }

    public class ShareRecord
    {
        public string id, senderId, receiverId, title, chatContent, coverUrl, expireTime, createTime;
        public int senderAppId = 6, receiverAppId, type, periodDays, isRead, isDeleted, isStore;
        public int msgType = 1;   // what the inbox lists it under: 1 a 4D message, 2 a 2D one
        public List<string> planIds = new List<string>();
    }

    public class SysMsg { public string id, userId, code, title, content, senderId, sysMsgData, createTime; public int isRead; }
    public class LiveInvite { public string fromUserId, cameraStatus; }
    public class Upload { public byte[] bytes; public string contentType, ownerId; }

    public class Config
    {
        public double coinsPerYuan = 10, uploadPrice = 30;
        public double[] recharge = { 12, 30, 64, 128, 300, 640 };
        public int codeMinutes = 5;
    }

    /// <summary>
    /// Everything the backend keeps. Routes run one at a time under a lock on this object.
    /// </summary>
    public class Store
    {
        public const string FarFuture = "9999-12-31 23:59:59";
        public Config config = new Config();
        public readonly Dictionary<string, User> users = new Dictionary<string, User>();
        public readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        public readonly Dictionary<string, Code> codes = new Dictionary<string, Code>();
        public readonly List<OutboxItem> outbox = new List<OutboxItem>();
        public readonly List<Buddy> buddies = new List<Buddy>();
        public readonly List<Invite> invites = new List<Invite>();
        public List<Village> villages = new List<Village>();
        public List<House> houses = new List<House>();
        public readonly List<HomeHouse> homeHouses = new List<HomeHouse>();
        public readonly List<Order> orders = new List<Order>();
        public readonly List<Payment> payments = new List<Payment>();
        public readonly Dictionary<string, string> payTokens = new Dictionary<string, string>();
        public readonly List<Bill> bills = new List<Bill>();
        public readonly List<Recharge> recharges = new List<Recharge>();
        public readonly HashSet<string> houseStore = new HashSet<string>();   // "userId|houseId"
        public readonly List<ShareData> shareData = new List<ShareData>();
        public readonly List<ShareRecord> shareRecords = new List<ShareRecord>();
        public readonly HashSet<string> msgStore = new HashSet<string>();     // "userId|shareRecordId"
        public readonly List<SysMsg> sysMsgs = new List<SysMsg>();
        public readonly Dictionary<string, LiveInvite> liveInvites = new Dictionary<string, LiveInvite>();
        public readonly Dictionary<string, Upload> uploads = new Dictionary<string, Upload>();
        readonly Random random = new Random();
        long seq = 313721786082800000;
        int uidSeq = 100000;

        class Seed { public Config config; public List<Village> villages; public List<House> houses; }

        public Store(string dataDir)
        {
            string seedFile = Path.Combine(dataDir, "seed.json");
            if (!File.Exists(seedFile)) return;
            Seed seed = JsonConvert.DeserializeObject<Seed>(File.ReadAllText(seedFile));
            if (seed.config != null) config = seed.config;
            if (seed.villages != null) villages = seed.villages;
            if (seed.houses != null) houses = seed.houses;
        }

        public string NextId() { return (++seq).ToString(CultureInfo.InvariantCulture); }
        public string NextUid() { return (++uidSeq).ToString(CultureInfo.InvariantCulture); }
        public static string Now() { return Time(DateTime.Now); }
        public static string Time(DateTime t) { return t.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); }

        public string RandomHex(int bytes)
        {
            byte[] b = new byte[bytes];
            RandomNumberGenerator.Fill(b);
            return Convert.ToHexString(b).ToLowerInvariant();
        }

        public static string Hash(string pwd)
        {
            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes("fenvalix:" + pwd)));
        }

        public User UserById(string id) { return id != null && users.TryGetValue(id, out User u) ? u : null; }
        public User UserByMobile(string m) { return string.IsNullOrEmpty(m) ? null : users.Values.FirstOrDefault(u => u.mobile == m); }
        public User UserByEmail(string e) { return string.IsNullOrEmpty(e) ? null : users.Values.FirstOrDefault(u => string.Equals(u.email, e, StringComparison.OrdinalIgnoreCase)); }
        public Buddy Relation(string userId, string buddyUserId) { return buddies.FirstOrDefault(b => b.userId == userId && b.buddyUserId == buddyUserId); }
        public Village VillageById(string id) { return villages.FirstOrDefault(v => v.id == id); }
        public House HouseById(string id) { return houses.FirstOrDefault(h => h.houseId == id); }
        public HomeHouse HomeHouseById(string id) { return homeHouses.FirstOrDefault(h => h.id == id); }

        /// <summary>
        /// Makes a code under <paramref name="key"/> (the latest one wins) and delivers it to the
        /// outbox and the log, never to the reply.
        /// </summary>
        public void IssueCode(string key, string to, string purpose, int length)
        {
            string code = "";
            for (int i = 0; i < length; i++) code += random.Next(10).ToString(CultureInfo.InvariantCulture);
            codes[key] = new Code { code = code, purpose = purpose, expires = DateTime.Now.AddMinutes(config.codeMinutes) };
            outbox.Add(new OutboxItem { to = to, code = code, purpose = purpose, time = Now() });
            Console.WriteLine("[outbox] to " + to + " (" + purpose + "): verification code " + code);
        }

        /// <summary>True when <paramref name="code"/> is the latest unexpired code under the key.</summary>
        public bool CodeMatches(string key, string code)
        {
            return !string.IsNullOrEmpty(key) && codes.TryGetValue(key, out Code c) && c.code == code && c.expires > DateTime.Now;
        }

        public User NewUser(string mobile, string areaCode, string email, string pwd, int appId = 6)
        {
            User u = new User
            {
                userId = NextId(), uid = NextUid(), mobile = mobile ?? "", areaCode = areaCode ?? "", email = email ?? "",
                pwdHash = Hash(pwd), createTime = Now(), imToken = RandomHex(16), appId = appId,
            };
            u.nickName = "user" + u.uid;
            u.qrCode = u.userId + "-" + RandomHex(4);
            users[u.userId] = u;
            AddSysMsg(u.userId, "system", "Welcome", "Your account " + u.uid + " is ready.", "", "{\"userId\":\"" + u.userId + "\"}");
            return u;
        }

        /// <summary>Moves <paramref name="amount"/> (signed) on the balance and writes the bill.</summary>
        public void AddBill(User u, int type, double amount)
        {
            u.amount += amount;
            bills.Add(new Bill { id = NextId(), userId = u.userId, type = type, amount = Math.Abs(amount), afterAmount = u.amount, createTime = Now() });
        }

        public void AddSysMsg(string userId, string code, string title, string content, string senderId, string data)
        {
            sysMsgs.Add(new SysMsg { id = NextId(), userId = userId, code = code, title = title, content = content, senderId = senderId, sysMsgData = data, createTime = Now() });
        }

        /// <summary>Operator move of an uploaded plan: accept (being made), ready (model attached) or reject.</summary>
        public string ReviewHouse(House h, string action, string folder)
        {
            int orderStatus;
            if (action == "accept") { h.status = 1; orderStatus = 2; }
            else if (action == "ready") { h.status = 2; orderStatus = 3; if (!string.IsNullOrEmpty(folder)) h.modelFolder = folder; }
            else if (action == "reject") { h.status = -1; orderStatus = -1; }
            else return "unknown action " + action;
            foreach (Order o in orders.Where(o => o.houseId == h.houseId && o.orderType == 1 && o.orderStatus >= 1))
            {
                o.orderStatus = orderStatus;
                AddSysMsg(o.userId, "order", "Plan " + action, "Order " + o.orderNo + " is now in status " + orderStatus + ".", "",
                    "{\"orderId\":\"" + o.orderId + "\",\"houseId\":\"" + h.houseId + "\"}");
            }
            return null;
        }
    }
}
