// Stand-in for the app's backend (see README): 4D plans (saved views of a home house), messages
// that share them with friends, message collection, system messages and the live-call heartbeat.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace FENVALIX.Server
{
    public partial class BackendServer
    {
        static bool Expired(ShareRecord s)
        {
            return DateTime.TryParse(s.expireTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime t) && t < DateTime.Now;
        }

        ShareData Plan(string id) { return Store.shareData.FirstOrDefault(d => d.id == id); }

        /// <summary>A record the user may open: -9 when it is gone, expired or its plan was deleted.</summary>
        ShareRecord OpenRecord(Req r, string id)
        {
            ShareRecord s = Store.shareRecords.FirstOrDefault(x => x.id == id && (x.receiverId == r.U.userId || x.senderId == r.U.userId));
            if (s == null || s.isDeleted == 1 || Expired(s) || s.planIds.Any(p => Plan(p) == null || Plan(p).isDeleted == 1))
                throw Fail(-9, "message deleted");
            return s;
        }

        object FourDMess(ShareRecord s)
        {
            User sender = Store.UserById(s.senderId);
            ShareData plan = Plan(s.planIds.FirstOrDefault());
            HomeHouse hh = plan == null ? null : Store.HomeHouseById(plan.homeHouseId);
            House h = hh == null ? null : Store.HouseById(hh.houseId);
            return new
            {
                sender.avatar, s.chatContent, s.createTime, s.expireTime, houseFileUrl = hh == null ? "" : HouseFile(hh),
                houseId = plan == null ? "" : plan.homeHouseId, housePicUrl = h == null ? "" : h.housePicUrl, s.id, s.isDeleted, s.isRead,
                isStore = s.isStore.ToString(CultureInfo.InvariantCulture), sender.nickName, s.periodDays, s.receiverAppId,
                receiveId = s.receiverId, s.senderAppId, s.senderId, shareId = plan == null ? "" : plan.id, s.title, s.type,
            };
        }

        object SendShare(Req r)
        {
            List<JToken> receivers = ParseList(r["receiverList"]);
            List<string> ids = ParseList(r["houseShareList"]).Select(t => t.ToString()).ToList();
            if (receivers.Count == 0 || ids.Count == 0) throw Fail(1, "receivers and content are required");
            List<string> planIds = new List<string>();
            string inheritedExpiry = null;
            foreach (string id in ids)
            {
                ShareData plan = Plan(id);
                if (plan != null && plan.userId == r.U.userId && plan.isDeleted == 0) { planIds.Add(id); continue; }
                ShareRecord fwd = Store.shareRecords.FirstOrDefault(x => x.id == id && x.receiverId == r.U.userId && x.isDeleted == 0);
                if (fwd == null) throw Fail(5000, "content not found: " + id);
                if (fwd.type == 1) throw Fail(1, "an exclusive message cannot be forwarded");
                planIds.AddRange(fwd.planIds);
                inheritedExpiry = fwd.expireTime;
            }
            ShareData first = Plan(planIds[0]);
            int type = r.Int("type", 2) == 0 ? 2 : r.Int("type", 2);
            int days = r.Int("periodDays");
            string expiry = days > 0 ? Store.Time(DateTime.Now.AddDays(days)) : inheritedExpiry ?? Store.FarFuture;
            foreach (JToken rec in receivers)
            {
                string to = rec.Type == JTokenType.Object ? (string)rec["receiverId"] : rec.ToString();
                if (Store.Relation(r.U.userId, to) == null) throw Fail(102, "not a friend: " + to);
            }
            foreach (JToken rec in receivers)
            {
                bool obj = rec.Type == JTokenType.Object;
                string to = obj ? (string)rec["receiverId"] : rec.ToString();
                Store.shareRecords.Add(new ShareRecord
                {
                    id = Store.NextId(), senderId = r.U.userId, receiverId = to,
                    senderAppId = r.U.appId, receiverAppId = obj && rec["receiverAppId"] != null ? (int)rec["receiverAppId"] : Store.UserById(to).appId,
                    chatContent = obj ? (string)rec["chatContent"] ?? "" : "", type = type,
                    title = r["title"].Length > 0 ? r["title"] : first.title, coverUrl = first.coverUrl, periodDays = days,
                    expireTime = expiry, createTime = Store.Now(), planIds = new List<string>(planIds),
                });
            }
            foreach (string id in planIds) Plan(id).isShared = 1;
            return null;
        }

        void MapShares()
        {
            Map("resource/user/v1/share/data/add", Auth.Login, r =>
            {
                HomeHouse hh = Store.HomeHouseById(r["homeHouseId"]) ?? throw Fail(5000, "home house not found");
                ShareData d = new ShareData
                {
                    id = Store.NextId(), userId = r.U.userId, homeHouseId = hh.id, coverUrl = r["coverUrl"], type = r.Int("type", 1), title = r["title"],
                    extendData = r["extendData"], roomType = r.Int("roomType", 99), status = r.Int("status"), createTime = Store.Now(),
                };
                Store.shareData.Add(d);
                return new { records = new { d.homeHouseId, d.coverUrl, d.type, d.title, d.extendData, d.roomType, d.status, d.id } };
            });
            Map("resource/user/v1/share/data/list", Auth.Login, r =>
            {
                int shared = r.Int("isShared", 2);
                string title = r["title"];
                var mine = Store.shareData.Where(d => d.userId == r.U.userId && d.isDeleted == 0 && (shared == 2 || d.isShared == shared)
                    && (title.Length == 0 || (d.title ?? "").Contains(title))).Reverse();
                return Page(mine, r, d => new { d.id, d.coverUrl, d.title, d.isShared, roomtype = d.roomType, d.createTime });
            });
            Map("resource/user/v1/share/data/remove", Auth.Login, r =>
            {
                ShareData d = Plan(r["id"]) ?? throw Fail(5000, "plan not found");
                if (d.userId != r.U.userId) throw Fail(5001, "not your plan");
                d.isDeleted = 1;
                return null;
            });
            Map("resource/user/v1/share/data/get", Auth.Login, r =>
            {
                ShareData d = Plan(r["id"]) ?? throw Fail(5000, "plan not found");
                if (d.userId != r.U.userId && !Store.shareRecords.Any(s => s.receiverId == r.U.userId && s.planIds.Contains(d.id)))
                    throw Fail(5001, "not your plan");
                return new
                {
                    records = new
                    {
                        Store.UserById(d.userId).appId, d.coverUrl, d.extendData, houseId = d.homeHouseId, d.id, isDeteted = d.isDeleted, d.isShared,
                        roomtype = d.roomType, d.status, d.title, d.type, d.userId,
                    },
                };
            });
            Map("resource/shareRecord/v1/msg/add", Auth.Login, SendShare);
            Map("resource/share/v1/msg/send", Auth.Login, SendShare);
            Map("build/shareRecord/v1/msg/getById", Auth.Login, r =>
            {
                ShareRecord s = OpenRecord(r, r["id"]);
                if (s.receiverId == r.U.userId) s.isRead = 1;
                return new { records = FourDMess(s) };
            });
            Map("build/store/v1/store/getById", Auth.Login, r =>
            {
                if (!Store.msgStore.Contains(r.U.userId + "|" + r["shareRecordId"])) throw Fail(-9, "message not collected");
                return new { records = FourDMess(OpenRecord(r, r["shareRecordId"])) };
            });
            Map("build/shareRecord/v1/msg/list", Auth.Login, r =>
            {
                int appId = r.Int("appId", 6), kind = r.Int("type", 1);
                var mine = Store.shareRecords.Where(s => s.receiverId == r.U.userId && s.isDeleted == 0 && s.senderAppId == appId && s.msgType == kind).Reverse();
                return Page(mine, r, s =>
                {
                    User o = Store.UserById(s.senderId);
                    return new
                    {
                        s.id, sendrId = s.senderId, s.senderAppId, s.type, s.title, s.periodDays, s.expireTime, s.chatContent, s.isDeleted, s.isRead,
                        s.createTime, s.coverUrl, o.nickName, o.avatar, s.isStore, shareld = s.planIds.FirstOrDefault() ?? "",
                    };
                });
            });
            Map("resource/shareRecord/v1/msg/remove", Auth.Login, r =>
            {
                ShareRecord s = Store.shareRecords.FirstOrDefault(x => x.id == r["id"]) ?? throw Fail(5000, "message not found");
                if (s.receiverId != r.U.userId) throw Fail(5001, "not your message");
                s.isDeleted = 1;
                return null;
            });
            Map("build/user/v1/store/msg/update", Auth.Login, r =>
            {
                string id = r["shareRecordId"];
                ShareRecord s = Store.shareRecords.FirstOrDefault(x => x.id == id && x.receiverId == r.U.userId) ?? throw Fail(5000, "message not found");
                if (r.Int("type") == 1)
                {
                    OpenRecord(r, id);
                    Store.msgStore.Add(r.U.userId + "|" + id);
                    s.isStore = 1;
                }
                else
                {
                    Store.msgStore.Remove(r.U.userId + "|" + id);
                    s.isStore = 0;
                }
                return null;
            });
            Map("build/user/v1/store/msg/list", Auth.Login, r => new
            {
                records = Store.shareRecords.Where(s => Store.msgStore.Contains(r.U.userId + "|" + s.id)).Select(s =>
                {
                    User o = Store.UserById(s.senderId);
                    return new
                    {
                        userId = s.senderId, s.type, s.title, s.periodDays, s.expireTime, s.isDeleted, s.isRead, s.createTime, shareRecordId = s.id,
                        o.nickName, o.avatar, s.coverUrl, shareId = s.planIds.FirstOrDefault() ?? "", userAppId = s.senderAppId,
                    };
                }).ToList(),
            });
            Map("message/system/v1/sys/list", Auth.Login, r =>
            {
                List<SysMsg> mine = Store.sysMsgs.Where(m => m.userId == r.U.userId).Reverse().ToList();
                var page = Page(mine, r, m =>
                {
                    User o = Store.UserById(m.senderId);
                    return new { m.senderId, m.title, m.content, m.code, m.isRead, nickName = o == null ? "" : o.nickName, avatar = o == null ? "" : o.avatar, m.sysMsgData, m.createTime };
                });
                foreach (SysMsg m in mine.Skip((r.Int("pageNo", 1) - 1) * r.Int("pageSize", 10)).Take(r.Int("pageSize", 10))) m.isRead = 1;
                return page;
            });
            // Live calls start on the co-viewing socket, which is not here; only /_test/live leaves an invite.
            Map("message/living/v1/wait/get", Auth.Session, r =>
            {
                if (r.U != null && Store.liveInvites.TryGetValue(r.U.userId, out LiveInvite li))
                {
                    Store.liveInvites.Remove(r.U.userId);
                    User o = Store.UserById(li.fromUserId);
                    Buddy b = Store.Relation(r.U.userId, li.fromUserId);
                    return new { ret = true, buddyUserId = li.fromUserId, cameraStatus = li.cameraStatus ?? "", nickName = o?.nickName ?? "", avatar = o?.avatar ?? "", buddyNode = b?.note ?? "" };
                }
                return new { ret = false, buddyUserId = "", cameraStatus = "", nickName = "", avatar = "", buddyNode = "" };
            });
            Map("", Auth.None, r => throw Fail(-1, "api name empty"));
        }
    }
}
