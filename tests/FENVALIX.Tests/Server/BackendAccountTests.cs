using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using FENVALIX.Server;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FENVALIX.Tests
{
    /// <summary>
    /// The account rules the jobs rest on, over plain HTTP for now (to be driven through the app's
    /// QCNetManager once it lands).
    /// </summary>
    public class BackendAccountTests
    {
        static JObject Call(HttpClient http, string method, string api, string auth, params (string, string)[] fields)
        {
            var form = new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Item1, f.Item2)));
            var req = method == "GET"
                ? new HttpRequestMessage(HttpMethod.Get, api + "?" + form.ReadAsStringAsync().Result)
                : new HttpRequestMessage(HttpMethod.Post, api) { Content = form };
            if (auth != null) req.Headers.Add("x-authorization", auth);
            return JObject.Parse(http.Send(req).Content.ReadAsStringAsync().Result);
        }

        static void Register(HttpClient http, string auth, string mobile, string password)
        {
            JObject sent = Call(http, "GET", "user/register/v1/mobile/code/get", auth, ("mobile", mobile), ("type", "1"), ("areaCode", "86"));
            Assert.Equal(0, (int)sent["code"]);
            string code = (string)JArray.Parse(http.GetStringAsync("_outbox?to=" + mobile).Result).Last()["code"];
            Assert.DoesNotContain(code, sent.ToString());
            JObject reg = Call(http, "POST", "user/register/v1/mobile/register", auth,
                ("areaCode", "86"), ("mobile", mobile), ("verificationCode", code), ("password", password));
            Assert.Equal(0, (int)reg["code"]);
        }

        [Fact]
        public void RegisterWithTheOutboxCodeThenLoginAndReadUserInfo()
        {
            using var server = BackendServer.Start(0);
            using var http = new HttpClient { BaseAddress = new System.Uri(server.BaseUrl + "/") };
            string auth = (string)Call(http, "POST", "user/auth/v1/code/get", null, ("appId", "6"))["data"]["authCode"];

            JObject refused = Call(http, "POST", "user/register/v1/mobile/register", auth,
                ("areaCode", "86"), ("mobile", "13800000001"), ("verificationCode", "000000"), ("password", "secret1"));
            Assert.Equal(3001, (int)refused["code"]);
            Register(http, auth, "13800000001", "secret1");

            string next = (string)Call(http, "POST", "user/auth/v1/code/get", null, ("appId", "6"))["data"]["authCode"];
            Assert.Equal(101, (int)Call(http, "GET", "build/user/v1/info/get", next)["code"]);
            Assert.Equal(0, (int)Call(http, "POST", "user/login/v1/account/pwd/login", next,
                ("appCode", "homehood-build"), ("loginName", "13800000001"), ("pwd", "secret1"))["code"]);
            JObject info = Call(http, "GET", "build/user/v1/info/get", next);
            Assert.Equal(0, (int)info["code"]);
            Assert.Equal("13800000001", (string)info["data"]["mobile"]);
            Assert.Equal(0, (int)info["data"]["isSet"]);
        }

        [Fact]
        public void AWrongPasswordIsRefusedAndLeavesTheSessionAnonymous()
        {
            using var server = BackendServer.Start(0);
            using var http = new HttpClient { BaseAddress = new System.Uri(server.BaseUrl + "/") };
            string auth = (string)Call(http, "POST", "user/auth/v1/code/get", null, ("appId", "6"))["data"]["authCode"];
            Register(http, auth, "13800000002", "secret1");
            Assert.Equal(0, (int)Call(http, "POST", "user/logout/v1/user/out", auth)["code"]);

            string next = (string)Call(http, "POST", "user/auth/v1/code/get", null, ("appId", "6"))["data"]["authCode"];
            JObject wrong = Call(http, "POST", "user/login/v1/account/pwd/login", next,
                ("appCode", "homehood-build"), ("loginName", "13800000002"), ("pwd", "secret2"));
            Assert.Equal(3004, (int)wrong["code"]);
            Assert.Equal(JTokenType.Null, wrong["data"].Type);
            Assert.Equal(101, (int)Call(http, "GET", "build/user/v1/info/get", next)["code"]);
            Assert.Equal(-9, (int)Call(http, "GET", "user/check/v1/code/check", next, ("authCode", next))["code"]);
        }
    }
}
