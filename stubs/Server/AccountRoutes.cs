// Stand-in for the app's backend (see README): session and account routes (auth codes, login,
// registration, verification codes, bound phone and e-mail, profile).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace FENVALIX.Server
{
    public partial class BackendServer
    {
        static readonly Regex MobileFormat = new Regex("^\\d{5,15}$");
        static readonly Regex EmailFormat = new Regex("^[^@\\s]+@[^@\\s]+\\.[^@\\s]+$");

        static object LoginVO(User u)
        {
            return new { u.avatar, u.createTime, u.email, u.mobile, u.nickName, u.userId, u.sex, u.uid, u.imToken, u.appId, u.qrCode };
        }

        /// <summary>Binds the request's session to the user (the client's login) and returns BackLoginVO.</summary>
        static object Bind(Req r, User u)
        {
            r.S.userId = u.userId;
            return LoginVO(u);
        }

        static string Mobile(Req r, string key = "mobile")
        {
            string m = r[key].Replace(" ", "");
            if (!MobileFormat.IsMatch(m)) throw Fail(103, "bad mobile number");
            return m;
        }

        static string Email(Req r, string key = "email")
        {
            string e = r[key].Trim();
            if (!EmailFormat.IsMatch(e)) throw Fail(105, "bad e-mail address");
            return e;
        }

        static string Password(Req r, string key)
        {
            string p = r[key];
            if (p.Length < 6) throw Fail(3005, "password must have at least 6 characters");
            return p;
        }

        void UseCode(string key, string code)
        {
            if (!Store.CodeMatches(key, code)) throw Fail(3001, "wrong or expired verification code");
            Store.codes.Remove(key);
        }

        void CheckCode(string key, string code)
        {
            if (!Store.CodeMatches(key, code)) throw Fail(3001, "wrong or expired verification code");
        }

        void MobileFree(string mobile) { if (Store.UserByMobile(mobile) != null) throw Fail(3002, "mobile already registered"); }
        void EmailFree(string email) { if (Store.UserByEmail(email) != null) throw Fail(3002, "e-mail already registered"); }
        User ByMobile(string mobile) { return Store.UserByMobile(mobile) ?? throw Fail(3003, "account not found"); }
        User ByEmail(string email) { return Store.UserByEmail(email) ?? throw Fail(3003, "account not found"); }
        /// <summary>The app id the session's device gave when it asked for its authorization code.</summary>
        static int AppOf(Req r)
        {
            return r.S.device.TryGetValue("appId", out string id) && int.TryParse(id, out int appId) ? appId : 6;
        }

        static User Me(Req r) { return r.U ?? throw Fail(101, "login required"); }

        object UserInfo(User u)
        {
            HomeHouse hh = Store.HomeHouseById(u.homeHouseId);
            House h = hh == null ? null : Store.HouseById(hh.houseId);
            Village v = h == null ? null : Store.VillageById(h.villageId);
            return new
            {
                u.sex, u.appId, u.avatar, u.createTime, u.email, u.imToken, u.mobile, u.nickName, u.qrCode, u.uid, u.userId,
                homeHouseId = hh == null ? null : hh.id,   // absent until a home is set: the client tests for null
                direction = h == null ? 0.0 : h.direction,
                housePicUrl = h == null ? "" : h.housePicUrl,
                villageName = v == null ? "" : v.name,
                province = v == null ? "" : v.provinceName,
                city = v == null ? "" : v.cityName,
                county = v == null ? "" : v.countyName,
                addr = v == null ? "" : v.addr,
                longitude = v == null ? 0.0 : v.longitude,
                latitude = v == null ? 0.0 : v.latitude,
                isSet = hh == null ? 0 : 1,
            };
        }

        void MapAccount()
        {
            Map("user/auth/v1/code/get", Auth.None, r =>
            {
                Session s = new Session { authCode = Store.RandomHex(16), device = new Dictionary<string, string>(r.F) };
                Store.sessions[s.authCode] = s;
                return new { s.authCode };
            });
            Map("user/check/v1/code/check", Auth.None, r =>
            {
                string code = r["authCode"].Length > 0 ? r["authCode"] : r.AuthCode;
                if (code == null || !Store.sessions.TryGetValue(code, out Session s) || Store.UserById(s.userId) == null)
                    throw Fail(-9, "authorization code expired");
                return LoginVO(Store.UserById(s.userId));
            });
            Map("user/login/v1/account/pwd/login", Auth.Session, r =>
            {
                string name = r["loginName"].Trim();
                User u = Store.UserByMobile(name) ?? Store.UserByEmail(name) ?? throw Fail(3003, "account not found");
                if (u.pwdHash != Store.Hash(r["pwd"])) throw Fail(3004, "wrong password");
                return Bind(r, u);
            });
            Map("user/login/v1/mobile/code/login", Auth.Session, r =>
            {
                User u = ByMobile(Mobile(r, "loginName"));
                UseCode(u.mobile, r["verificationCode"]);
                return Bind(r, u);
            });
            Map("user/login/v1/email/code/login", Auth.Session, r =>
            {
                User u = ByEmail(Email(r, "loginName"));
                UseCode(u.email.ToLowerInvariant(), r["verificationCode"]);
                return Bind(r, u);
            });
            Map("user/login/v1/mobile/pwd/found", Auth.Session, r =>
            {
                User u = ByMobile(Mobile(r));
                string pwd = Password(r, "password");
                UseCode(u.mobile, r["verificationCode"]);
                u.pwdHash = Store.Hash(pwd);
                return Bind(r, u);
            });
            Map("user/login/v1/email/pwd/found", Auth.Session, r =>
            {
                User u = ByEmail(Email(r));
                string pwd = Password(r, "password");
                UseCode(u.email.ToLowerInvariant(), r["verificationCode"]);
                u.pwdHash = Store.Hash(pwd);
                return Bind(r, u);
            });
            Map("user/register/v1/mobile/code/get", Auth.Session, r =>
            {
                string mobile = Mobile(r);
                int type = r.Int("type");
                switch (type)
                {
                    case 1: MobileFree(mobile); break;
                    case 4: case 5: Me(r); MobileFree(mobile); break;
                    case 6: case 7: if (Me(r).mobile != mobile) throw Fail(102, "not the bound mobile"); break;
                    default: ByMobile(mobile); break;   // 2 code login, 3 find password
                }
                Store.IssueCode(mobile, mobile, "mobile code type " + type, type == 7 ? 4 : 6);
                return null;
            });
            Map("user/register/v1/email/code/get", Auth.Session, r =>
            {
                string email = Email(r);
                int type = r.Int("type");
                switch (type)
                {
                    case 1: EmailFree(email); break;
                    case 4: case 5: Me(r); EmailFree(email); break;
                    default: ByEmail(email); break;   // find password and other uses of an existing account
                }
                Store.IssueCode(email.ToLowerInvariant(), email, "email code type " + type, 6);
                return null;
            });
            Map("user/register/v1/mobile/register", Auth.Session, r =>
            {
                string mobile = Mobile(r);
                MobileFree(mobile);
                string pwd = Password(r, "password");
                UseCode(mobile, r["verificationCode"]);
                return Bind(r, Store.NewUser(mobile, r["areaCode"], "", pwd, AppOf(r)));
            });
            Map("user/register/v1/email/register", Auth.Session, r =>
            {
                string email = Email(r);
                EmailFree(email);
                string pwd = Password(r, "password");
                UseCode(email.ToLowerInvariant(), r["verificationCode"]);
                return Bind(r, Store.NewUser("", "", email, pwd, AppOf(r)));
            });
            // Third-party sign-in would need the platform to vouch for the token: it is refused.
            Map("user/register/v1/third/register", Auth.Session, r => throw Fail(8000, "third-party sign-in is unavailable"));
            Map("user/logout/v1/user/out", Auth.Session, r =>
            {
                Store.sessions.Remove(r.S.authCode);
                return null;
            });
            Map("user/info/v1/mobile/bind", Auth.Login, r =>
            {
                if (r.U.mobile.Length > 0) throw Fail(3006, "a mobile is already bound");
                string mobile = Mobile(r);
                MobileFree(mobile);
                UseCode(mobile, r["verificationCode"]);
                r.U.mobile = mobile;
                r.U.areaCode = r["areaCode"];
                return null;
            });
            Map("user/info/v1/mobile/check", Auth.Login, r =>
            {
                CheckCode(r.U.mobile, r["verificationCode"]);   // kept: sent again as oldVerificationCode
                return null;
            });
            Map("user/info/v1/mobile/change", Auth.Login, r =>
            {
                string mobile = Mobile(r);
                CheckCode(r.U.mobile, r["oldVerificationCode"]);
                MobileFree(mobile);
                UseCode(mobile, r["verificationCode"]);
                Store.codes.Remove(r.U.mobile);
                r.U.mobile = mobile;
                r.U.areaCode = r["areaCode"];
                return null;
            });
            Map("user/info/v1/email/bind", Auth.Login, r =>
            {
                if (r.U.email.Length > 0) throw Fail(3006, "an e-mail is already bound");
                string email = Email(r);
                EmailFree(email);
                UseCode(email.ToLowerInvariant(), r["verificationCode"]);
                r.U.email = email;
                return null;
            });
            Map("user/info/v1/email/change", Auth.Login, r =>
            {
                string email = Email(r);
                EmailFree(email);
                UseCode(email.ToLowerInvariant(), r["verificationCode"]);
                r.U.email = email;
                return null;
            });
            Map("user/info/v1/mobile/pwd/change", Auth.Login, r =>
            {
                string pwd = Password(r, "pwd");
                UseCode(r.U.mobile, r["verificationCode"]);
                r.U.pwdHash = Store.Hash(pwd);
                return null;
            });
            Map("user/info/v1/nickname/update", Auth.Login, r =>
            {
                string name = r["nickName"].Trim();
                if (name.Length == 0 || name.Length > 20) throw Fail(1, "nickname must have 1 to 20 characters");
                r.U.nickName = name;
                return null;
            });
            Map("user/info/v1/avatar/update", Auth.Login, r =>
            {
                r.U.avatar = r["avatar"];
                return null;
            });
            Map("build/user/v1/info/get", Auth.Login, r => UserInfo(r.U));
        }
    }
}
