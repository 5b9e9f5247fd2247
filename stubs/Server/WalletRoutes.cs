// Stand-in for the app's backend (see README): wallet routes: balance, bills, recharge (always
// left unpaid: no payment gateway here), order payment from the balance, pay password.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace FENVALIX.Server
{
    public partial class BackendServer
    {
        static readonly Regex PayPwdFormat = new Regex("^\\d{6}$");

        static string PayPassword(Req r)
        {
            string pwd = r["pwd"];
            if (!PayPwdFormat.IsMatch(pwd) || pwd != r["repeatPwd"]) throw Fail(3005, "pay password must be 6 digits, entered twice");
            return pwd;
        }

        void MapWallet()
        {
            Map("asset/account/v1/balance/get", Auth.Login, r => new { r.U.amount, status = 0 });
            Map("asset/account/v1/balance/bill/list", Auth.Login, r =>
                Page(Store.bills.Where(b => b.userId == r.U.userId).Reverse(), r, b => new { b.afterAmount, b.amount, b.id, b.type, b.createTime }));
            Map("asset/account/v1/recharge/template/list", Auth.Session, r =>
                Store.config.recharge.Select((yuan, i) => new { amount = yuan, expandValue = Store.config.coinsPerYuan, id = (i + 1).ToString(CultureInfo.InvariantCulture), isTemplate = 1 }).ToList());
            // No payment gateway: the recharge is recorded unpaid and nothing it returns can be paid.
            Map("asset/recharge/v1/app/pay", Auth.Login, r =>
            {
                int t = r.Int("templateId");
                if (t < 1 || t > Store.config.recharge.Length) throw Fail(5000, "unknown recharge template");
                Recharge rc = new Recharge
                {
                    id = Store.NextId(), userId = r.U.userId, templateId = r["templateId"], tradeType = r["tradeType"],
                    yuan = Store.config.recharge[t - 1], coins = Store.config.recharge[t - 1] * Store.config.coinsPerYuan,
                };
                Store.recharges.Add(rc);
                return new { alipayStr = "", timestamp = "", sign = "", prepayid = rc.id, partnerid = "", noncestr = "", package = "" };
            });
            Map("build/user/v1/order/pay/pre/info/get", Auth.Login, r =>
            {
                Order o = Store.orders.FirstOrDefault(x => x.orderId == r["orderId"] && x.userId == r.U.userId) ?? throw Fail(5000, "order not found");
                if (o.orderStatus != 0) throw Fail(4104, "order is not waiting for payment");
                string token = Store.RandomHex(16);
                Store.payTokens[token] = o.orderId;
                return token;
            });
            Map("asset/exchange/v1/order/generate", Auth.Login, r =>
            {
                if (!Store.payTokens.TryGetValue(r["encryptData"].Trim().Trim('"'), out string orderId)) throw Fail(5000, "unknown payment token");
                Order o = Store.orders.First(x => x.orderId == orderId);
                if (o.userId != r.U.userId) throw Fail(5001, "not your order");
                Payment p = Store.payments.FirstOrDefault(x => x.orderId == orderId && !x.paid);
                if (p == null) Store.payments.Add(p = new Payment { payId = Store.NextId(), orderId = orderId, amount = o.payAmount });
                return new { balanceAmount = r.U.amount, payAmount = p.amount, p.payId };
            });
            Map("asset/exchange/v1/order/pay", Auth.Login, r =>
            {
                Payment p = Store.payments.FirstOrDefault(x => x.payId == r["payId"]) ?? throw Fail(5000, "payment not found");
                Order o = Store.orders.First(x => x.orderId == p.orderId);
                if (o.userId != r.U.userId) throw Fail(5001, "not your order");
                if (r.U.mobile.Length == 0) throw Fail(3010, "bind a mobile first");
                if (r.U.payPwdHash.Length == 0) throw Fail(4100, "set a pay password first");
                if (r.U.payPwdHash != Store.Hash(r["payPwd"])) throw Fail(4101, "wrong pay password");
                if (p.paid || o.orderStatus != 0) throw Fail(4104, "order is not waiting for payment");
                if (r.U.amount < p.amount) throw Fail(4102, "insufficient balance");
                Store.AddBill(r.U, 2, -p.amount);
                p.paid = true;
                o.orderStatus = o.orderType == 1 ? 1 : 3;
                Store.AddSysMsg(r.U.userId, "pay", "Payment received", "Order " + o.orderNo + " is paid.", "",
                    "{\"orderId\":\"" + o.orderId + "\",\"payId\":\"" + p.payId + "\"}");
                return null;
            });
            Map("asset/account/v1/pwd/set", Auth.Login, r =>
            {
                if (r.U.payPwdHash.Length > 0) throw Fail(1, "pay password already set: reset it instead");
                r.U.payPwdHash = Store.Hash(PayPassword(r));
                return null;
            });
            Map("asset/account/v1/pwd/reset/msg/send", Auth.Login, r =>
            {
                if (r.U.mobile.Length == 0) throw Fail(3010, "bind a mobile first");
                Store.IssueCode("pay:" + r.U.userId, r.U.mobile, "pay password reset", 6);
                return null;
            });
            Map("asset/account/v1/pwd/reset/email/send", Auth.Login, r =>
            {
                if (r.U.email.Length == 0) throw Fail(3014, "no e-mail bound");
                Store.IssueCode("pay:" + r.U.userId, r.U.email, "pay password reset", 6);
                return null;
            });
            Map("asset/account/v1/pwd/reset", Auth.Login, r =>
            {
                string key = "pay:" + r.U.userId;
                if (r["pwd"].Length == 0) { CheckCode(key, r["validateCode"]); return null; }   // validate only
                string pwd = PayPassword(r);
                UseCode(key, r["validateCode"]);
                r.U.payPwdHash = Store.Hash(pwd);
                return null;
            });
        }
    }
}
