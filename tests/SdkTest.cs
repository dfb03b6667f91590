/*
 * Tests how the SDK manager passes SDK answers on to Lua. Entry defines Access callbacks that
 * store what they receive in got, plus a pay helper that builds PayParams, calls DoPay and returns
 * the order JSON. Each test starts an SDK action from Lua, then uses RunUntil until the matching
 * got field is set, since answers arrive on a later frame. Failure paths are driven by sending
 * UserCallback JSON straight to the GameManager object.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SdkTest
{
    // The Lua entry: the Access functions the SDK manager calls record what they get.
    const string Entry = @"
        got = {}
        Access = {}
        function Access.loginCallback(ok, packageId, token, userId, exInfo)
            got.login = { ok = ok, packageId = packageId, token = token, userId = userId, exInfo = exInfo }
        end
        function Access.logoutCallback() got.logout = true end
        function Access.payCallback(paid) got.pay = paid end
        function Access.exitCallback(code) got.exit = code end
        function Access.submitData(kind) got.submit = kind end
        sdk = veltelix.SDKManager.GetInstance()
        function pay()
            got.pay = nil
            local p = Valnerel.MangoSdk.PayParams.New()
            p.OrderId = 'order-1'
            p.GoodsId = 7
            p.TotalPrice = 600
            sdk:DoPay(p)
            return p:ToJson()
        end
    ";

    [Fact]
    public void SdkAnswersReachLuaThroughTheManager()
    {
        GameHost game = null;
        // game is assigned inside Capture so the log written while the host starts, Awake
        // included, is kept; using(game) still disposes it.
        string log = GameHost.Capture(() => game = new GameHost(Entry));
        using (game)
        {
            // Init and the update query started at Awake and were answered on the first frame.
            Assert.Contains("InitCallback = code:0\nmessage:init succeeded", log);
            Assert.Contains("没有更新", log);

            game.Lua("sdk:DoLogin()");
            Assert.True(game.RunUntil(() => game.Get("got.login") != null));
            // A successful login hands the package id, user id and an empty exInfo to Lua. The
            // token is only required to exist, and GetUserId then returns the same user.
            Assert.Equal(new object[] { true, "mango-package", "mango-user", "" },
                game.Lua("return got.login.ok, got.login.packageId, got.login.userId, got.login.exInfo"));
            Assert.NotNull(game.Get("got.login.token"));
            Assert.Equal("mango-user", game.Get("sdk:GetUserId()"));

            game.Lua("sdk:DoLogout()");
            Assert.True(game.RunUntil(() => game.Get("got.logout") != null));
            // Logout leaves the stored user id as the empty string.
            Assert.Equal("", game.Get("sdk:GetUserId()"));

            // pay() clears got.pay first, so the wait below ends only on the new answer. Without
            // PayNextPaid that answer is false.
            string order = (string)game.Get("pay()");
            Assert.Contains("\"OrderId\":\"order-1\"", order);
            Assert.True(game.RunUntil(() => game.Get("got.pay") != null));
            Assert.Equal(false, game.Get("got.pay"));

            // Three actions in one chunk: the exit callback must get the GAME_EXIT value 4, and
            // submitData the kind 3.
            game.Lua("sdk:DoExit() sdk:DoSubmitData() sdk:DoUpdate()");
            Assert.True(game.RunUntil(() => game.Get("got.exit") != null));
            Assert.Equal(new object[] { 4.0, 4.0, 3.0 },
                game.Lua("return got.exit, Valnerel.MangoSdk.MangoSdk.GAME_EXIT, got.submit"));

            // The role data's JSON must hold Type 1 for ENTER_GAME and the RoleId.
            string role = (string)game.Lua(@"
                local d = Valnerel.MangoSdk.MangoGameData.New()
                d.Type = Valnerel.MangoSdk.MangoGameData.ENTER_GAME
                d.RoleId = 'role-1'
                Valnerel.MangoSdk.MangoSdk.SubmitData(d)
                return d:ToJson()")[0];
            Assert.Contains("\"Type\":1", role);
            Assert.Contains("\"RoleId\":\"role-1\"", role);
        }
    }

    [Fact]
    public void PayAnswersUnpaidUnlessTheTestSetsTheNextPaid()
    {
        using (GameHost game = new GameHost(Entry))
        {
            // PayNextPaid affects only the next payment: the first pay answers true, the second
            // false again.
            Valnerel.MangoSdk.MangoSdk.PayNextPaid();
            game.Lua("pay()");
            Assert.True(game.RunUntil(() => game.Get("got.pay") != null));
            Assert.Equal(true, game.Get("got.pay"));

            game.Lua("pay()");
            Assert.True(game.RunUntil(() => game.Get("got.pay") != null));
            Assert.Equal(false, game.Get("got.pay"));
        }
    }

    [Fact]
    public void FailedOrUnverifiedLoginsReachLuaAsFailuresAndSetNoUser()
    {
        using (GameHost game = new GameHost(Entry))
        {
            GameObject manager = GameObject.Find("GameManager");
            // A non-zero code reaches loginCallback as a failure with no user id, and exInfo
            // carries the code.
            manager.SendMessage("UserCallback", "{\"code\":1,\"message\":\"cancelled\",\"data\":{\"customData\":\"\"}}");
            Assert.Equal(new object[] { false, null, "登录失败, Code码 1" },
                game.Lua("return got.login.ok, got.login.userId, got.login.exInfo"));

            // A token the SDK never issued: the login check refuses it.
            manager.SendMessage("UserCallback", "{\"code\":0,\"message\":\"\",\"data\":{\"packageId\":\"p\",\"appId\":1,"
                + "\"token\":\"forged\",\"userId\":\"someone\",\"userName\":\"\",\"customData\":\"\",\"exInfo\":\"\","
                + "\"isGameReleased\":0,\"channelId\":1}}");
            // A well-formed success with an unissued token still ends as a failure whose exInfo
            // carries 401, and no user id is stored.
            Assert.Equal(new object[] { false, null, "验证失败, Code码 401" },
                game.Lua("return got.login.ok, got.login.userId, got.login.exInfo"));
            Assert.Equal("", game.Get("sdk:GetUserId()"));
        }
    }

    [Fact]
    public void AnalyticsEventsFromLuaAndGMEventReachUmeng()
    {
        using (GameHost game = new GameHost(""))
        {
            // Recorded is static, so it is cleared before this test adds its events.
            Umeng.Analytics.Recorded.Clear();
            game.Lua(@"
                Umeng.Analytics.Event('open')
                Umeng.Analytics.Event('buy', 'gold')
                Umeng.Analytics.Event({ 'shop', 'gold' }, 3, 'x')
                Umeng.GA.Pay(6, 1, 60)
                Umeng.GA.StartLevel('1-1')");
            // GMEvent calls go to the same recorder after the Lua ones, so the list holds both in
            // call order. A table argument is shown in brackets and a dictionary in braces.
            veltelix.GMEvent.Event("a");
            veltelix.GMEvent.Event("a", "b");
            veltelix.GMEvent.Event("a", new Dictionary<string, string> { { "k", "v" } });
            Assert.Equal(new[] {
                "Event(open)", "Event(buy, gold)", "Event([shop, gold], 3, x)", "Pay(6, 1, 60)", "StartLevel(1-1)",
                "Event(a)", "Event(a, b)", "Event(a, {k=v})" }, Umeng.Analytics.Recorded);
        }
    }
}
