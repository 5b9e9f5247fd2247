// Stand-in for the app's backend (see README): friend ("buddy") routes: search, invite, accept,
// address-book match, QR code, friend settings and removal.
using System;
using System.Linq;

namespace FENVALIX.Server
{
    public partial class BackendServer
    {
        string HomeAddr(User u)
        {
            HomeHouse hh = Store.HomeHouseById(u.homeHouseId);
            House h = hh == null ? null : Store.HouseById(hh.houseId);
            Village v = h == null ? null : Store.VillageById(h.villageId);
            return v == null ? "" : v.provinceName + v.cityName + v.countyName + v.addr;
        }

        string IsBuddy(User me, User other) { return Store.Relation(me.userId, other.userId) != null ? "1" : "0"; }

        void MapFriends()
        {
            Map("user/buddy/v1/list", Auth.Login, r => new
            {
                records = Store.buddies.Where(b => b.userId == r.U.userId).Select(b =>
                {
                    User o = Store.UserById(b.buddyUserId);
                    return new { buddyUserId = o.userId, buddyAppId = o.appId, b.isCome, buddyNickName = o.nickName, buddyNote = b.note, buddyAvatar = o.avatar, b.id, o.imToken, buddyUid = o.uid };
                }).ToList(),
            });
            Map("user/buddy/v1/invite/list", Auth.Login, r => new
            {
                records = Store.invites.Where(i => i.toId == r.U.userId).OrderByDescending(i => i.updated).Select(i =>
                {
                    User o = Store.UserById(i.fromId);
                    return new
                    {
                        i.updateTime, inviteUserId = o.userId, inviteUid = o.uid, inviteAppId = o.appId, inviteNickName = o.nickName, i.content,
                        inviteUserAvatar = o.avatar, i.status, i.id, latestWeek = i.updated > DateTime.Now.AddDays(-7) ? 1 : 0,
                    };
                }).ToList(),
            });
            Map("user/buddy/v1/status/update", Auth.Login, r =>
            {
                Invite i = Store.invites.FirstOrDefault(x => x.id == r["id"]) ?? throw Fail(5000, "invite not found");
                if (i.toId != r.U.userId) throw Fail(5001, "not your invite");
                i.status = r.Int("status");
                i.updated = DateTime.Now;
                i.updateTime = Store.Now();
                if (i.status == 1)
                {
                    if (Store.Relation(i.toId, i.fromId) == null) Store.buddies.Add(new Buddy { id = Store.NextId(), userId = i.toId, buddyUserId = i.fromId });
                    if (Store.Relation(i.fromId, i.toId) == null) Store.buddies.Add(new Buddy { id = Store.NextId(), userId = i.fromId, buddyUserId = i.toId });
                    Store.AddSysMsg(i.fromId, "friend", "Friend request accepted", r.U.nickName + " accepted your friend request.", r.U.userId,
                        "{\"inviteId\":\"" + i.id + "\",\"userId\":\"" + r.U.userId + "\"}");
                }
                return null;
            });
            Map("user/buddy/v1/buddy/invite", Auth.Login, r =>
            {
                User target = Store.UserById(r["userId"]) ?? throw Fail(102, "unknown user");
                if (target == r.U) throw Fail(1, "cannot invite yourself");
                if (Store.Relation(r.U.userId, target.userId) != null) throw Fail(3007, "already friends");
                Invite i = Store.invites.FirstOrDefault(x => x.fromId == r.U.userId && x.toId == target.userId && x.status == 0);
                if (i == null) Store.invites.Add(i = new Invite { id = Store.NextId(), fromId = r.U.userId, toId = target.userId });
                i.appId = r.Int("appId", 6);
                i.content = r["content"];
                i.updated = DateTime.Now;
                i.updateTime = Store.Now();
                return null;
            });
            Map("user/buddy/v1/user/list", Auth.Login, r =>
            {
                string field = r["field"].Trim();
                return new
                {
                    records = Store.users.Values.Where(u => u != r.U && field.Length > 0 && (u.mobile == field || u.uid == field))
                        .Select(u => new { u.userId, u.uid, u.avatar, u.appId, u.nickName, status = IsBuddy(r.U, u) }).ToList(),
                };
            });
            Map("user/buddy/v1/address/book/upload", Auth.Login, r =>
            {
                var phones = ParseList(r["phoneList"]).Select(t => t.ToString().Replace(" ", "").Replace("-", "")).ToHashSet();
                return new
                {
                    records = Store.users.Values.Where(u => u != r.U && u.mobile.Length > 0 && phones.Contains(u.mobile))
                        .Select(u => new { u.appId, u.avatar, u.nickName, u.uid, u.userId, status = IsBuddy(r.U, u) }).ToList(),
                };
            });
            Map("user/buddy/v1/info/get", Auth.Login, r =>
            {
                Buddy b = Store.Relation(r.U.userId, r["buddyUserId"]) ?? throw Fail(-9, "friend deleted");
                User o = Store.UserById(b.buddyUserId);
                return new
                {
                    buddyUserId = o.userId, addr = HomeAddr(o), buddyNode = b.note, b.isCome, b.showMessage, o.imToken,
                    buddyNickName = o.nickName, buddyAvatar = o.avatar, buddyAppId = o.appId, buddyUid = o.uid,
                };
            });
            Map("user/buddy/v1/info/update", Auth.Login, r =>
            {
                Buddy b = Store.Relation(r.U.userId, r["buddyUserId"]) ?? throw Fail(-9, "friend deleted");
                b.isCome = r.Int("isCome", b.isCome);
                b.showMessage = r.Int("showMessage", b.showMessage);
                b.note = r["buddyNode"];
                return null;
            });
            Map("user/buddy/v1/info/del", Auth.Login, r =>
            {
                string other = r["buddyUserId"];
                Store.buddies.RemoveAll(b => (b.userId == r.U.userId && b.buddyUserId == other) || (b.userId == other && b.buddyUserId == r.U.userId));
                return null;
            });
            Map("user/buddy/v1/qrbuddy/invite", Auth.Login, r =>
            {
                User o = Store.users.Values.FirstOrDefault(u => u.qrCode == r["qrCode"].Trim()) ?? throw Fail(102, "unknown QR code");
                Buddy b = Store.Relation(r.U.userId, o.userId);
                return new
                {
                    status = b == null ? "1" : "0", o.userId, address = HomeAddr(o), o.uid, node = b == null ? "" : b.note, o.avatar,
                    isCome = b == null ? "0" : b.isCome.ToString(), showMessage = b == null ? "0" : b.showMessage.ToString(), o.nickName, o.appId,
                };
            });
        }
    }
}
