/*
 * Exercises veltelix.NetManager's socket, heartbeat, reconnect and HTTP paths through a GameHost
 * running Lua. Each test boots Lua with Prelude, which stubs GameManager so every call it gets is
 * recorded as a string in calls, stubs Network.OnCallback to log pushes, and points GameDefine at
 * a local port. Tests drive frames with Frames or RunUntil and read Lua state back with Get.
 * GameServer is a local peer that answers or pushes, while a silent TcpListener, a free port and
 * an HttpListener cover the failure and web cases. Probe checks packet framing without any socket.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GameFramework;
using ProtoBuf;
using UnityEngine;
using veltelix;
using Xunit;

public class NetworkTest
{
    /// <summary>
    /// The Lua side the network code calls: GameManager's functions record their calls, Network
    /// records pushes; the settings point at the port given.
    /// </summary>
    const string Prelude = @"
        calls = {}
        function rec(name)
            return function(...)
                local t = {name}
                for i = 1, select('#', ...) do t[#t + 1] = tostring((select(i, ...))) end
                calls[#calls + 1] = table.concat(t, ' ')
            end
        end
        GameManager = {}
        for _, n in ipairs({'login', 'setProgress', 'clearLoading', 'clearLogin', 'disConnect', 'connetErrorMsg',
            'showLoading', 'showEnterReConnects', 'showExitAlert', 'showError', 'reconnectSucceed'}) do
            GameManager[n] = rec(n)
        end
        function seen(s) local n = 0 for _, c in ipairs(calls) do if c == s then n = n + 1 end end return n end
        function set(k, v) _G[k] = v end
        pushes = {}
        Network = {OnCallback = function(sd) pushes[#pushes + 1] = sd.serviceId .. ' ' .. sd.size end}
        local d = veltelix.GameDefine
        d.ServerIp, d.ServerPort, d.GameInited, d.EnterGame, d.IsLossLogined, d.NetErrorSkip = '127.0.0.1', PORT, false, false, false, 0
        net = veltelix.NetManager.GetInstance()
    ";

    /// <summary>
    /// Replaces the PORT token in Prelude with the number, so the settings assignment reads a
    /// numeric literal. The test's own Lua is appended, so it runs after the stubs and can override
    /// any of them.
    /// </summary>
    static GameHost Boot(int port, string lua)
    {
        return new GameHost(Prelude.Replace("PORT", port.ToString()) + lua);
    }

    /// <summary>
    /// Protobuf message used as the body of a pushed packet, so a listener can decode it through
    /// getData with this type.
    /// </summary>
    [ProtoContract]
    public class Hello
    {
        [ProtoMember(1)]
        public string Name;
    }

    [Fact]
    public void ConnectSendsListensAndReceivesPushes()
    {
        // CountCommand.runs is static, so it is reset before registering; the assertion below
        // expects exactly one CONNECT notification.
        GameHost.CountCommand.runs = 0;
        ApplicationFacade.GetInstance().registerCommand(veltelix.Notification.CONNECT, typeof(GameHost.CountCommand));
        try
        {
            using (GameServer server = new GameServer(0))
            using (GameHost game = Boot(server.Port, @"
                veltelix.GameDefine.GameInited = true
                net:connect(function(state) connState = state end)"))
            {
                // After two frames connState must still be nil, so the connect callback is not
                // expected to run straight from connect.
                game.Frames(2);
                Assert.Null(game.Get("connState"));
                Assert.True(game.RunUntil(() => game.Get("connState == 1") is true));
                // rec joins the name and stringified arguments with spaces, so one call of login
                // with false is recorded as 'login false'.
                Assert.Equal(1.0, game.Get("seen('login false')"));
                Assert.Equal(1, GameHost.CountCommand.runs);
                // Connected(false, 1) must be true while the link is up; the heartbeat test
                // expects it false after disconnect.
                Assert.True((bool)game.Get("net:Connected(false, 1)"));

                // Issues one request through each Send variant, all sharing cb. cb flattens a
                // reply into 'serviceId state size body param isOK module tag', using '-' for an
                // empty body or a missing module or tag. It then adds a listener for 307 and sends
                // 307 with SendSimple, which takes no callback.
                game.Lua(@"
                    replies = {}
                    local function cb(sd, p)
                        local body = table.concat(sd.luaReceiveData:ReadBytes(), '.')
                        replies[#replies + 1] = table.concat({sd.serviceId, sd.state, sd.size, body == '' and '-' or body, tostring(p),
                            tostring(sd.isOK), sd.requestModuleName or '-', sd.luaObj and sd.luaObj.tag or '-'}, ' ')
                    end
                    net:Send({tag = 't'}, 301, 'team', cb, 1, nil)
                    net:SendSlim(nil, 302, nil, cb, nil)
                    net:SendData(nil, {7, 8}, 303, 'm', cb, 'p', cb)
                    net:SendDataInt(nil, {9}, 304, nil, cb, 4, nil)
                    net:SendDataString(nil, {10}, 305, nil, cb, 's', nil)
                    net:SendDataSlim(nil, {11}, 306, nil, cb, nil)
                    heard = {}
                    listen = function(sd) heard[#heard + 1] = sd.serviceId .. ' ' .. sd.luaReceiveData:ReadBytes()[1] end
                    net:AddListener(307, listen)
                    net:SendSimple({12}, 307)");
                Assert.True(game.RunUntil(() => game.Get("#replies == 6 and #heard == 1") is true));
                // Reading the first entry: service 301, state 0, size 0, empty body '-', param 1,
                // isOK true, module 'team' and tag 't' from the table passed to Send. The 303
                // entry carries its two bytes as '7.8' with size 2 and param 'p'.
                Assert.Equal("301 0 0 - 1 true team t|302 0 0 - nil true - -|303 0 2 7.8 p true m -|"
                    + "304 0 1 9 4 true - -|305 0 1 10 s true - -|306 0 1 11 nil true - -",
                    game.Get("table.concat(replies, '|')"));
                // heard[1] is the service id, a space, then the first body byte; sub(5) drops the
                // '307 ' prefix.
                Assert.Equal("12", game.Get("heard[1]:sub(5)"));
                // The 307 reply reaches the listener and also Network.OnCallback, whose entry
                // records serviceId and size.
                Assert.Equal("307 1", game.Get("pushes[1]"));

                // Without a listener a push only reaches Network.OnCallback; an id no request waits for
                // is a push too.
                game.Lua("net:RemoveListener(307, listen) set('msgType', nil)");
                // Hands the Hello Type into Lua through the set helper so the 2003 listener can
                // pass it to getData.
                game.LuaCall("set", "msgType", typeof(Hello));
                game.Lua("net:AddListener(2003, function(sd) msg = sd:getData(msgType) end)");
                // A 307 push with a two-byte body; with the listener removed it must appear only
                // in pushes, as '307 2', and leave #heard at 1.
                server.Push(307, new byte[] { 5, 6 }, 0, 999);
                // No request waits for 2003, so the packet is delivered as a push to its listener,
                // which decodes the protobuf body back into Hello.
                server.Push(2003, SerializerPB.MsgToBytes(new Hello { Name = "hi" }));
                Assert.True(game.RunUntil(() => game.Get("msg ~= nil") is true));
                Assert.Equal("307 2", game.Get("pushes[2]"));
                Assert.Equal(1.0, game.Get("#heard"));
                Assert.Equal("hi", ((Hello)game.Get("msg")).Name);
            }
        }
        finally
        {
            // Runs even when an assertion fails, so the command registered on the singleton facade
            // does not outlive this test.
            ApplicationFacade.GetInstance().removeCommand(veltelix.Notification.CONNECT);
        }
    }

    /// <summary>
    /// SocketClient driven without a socket. Send keeps each framed packet instead of writing it,
    /// and Feed hands arbitrary slices to Receive as if they were reads. DecodePacket logs each
    /// complete frame as 'reqId serviceId state hex-body'.
    /// </summary>
    class Probe : SocketClient
    {
        public readonly List<byte[]> sent = new List<byte[]>();
        public readonly List<string> decoded = new List<string>();

        public override void Send(byte[] data)
        {
            sent.Add(data);
        }

        public void Feed(byte[] data, int from, int to)
        {
            // Copies the slice into its own buffer starting at index zero, with the count passed
            // to Receive equal to its length.
            byte[] part = new byte[to - from];
            Array.Copy(data, from, part, 0, part.Length);
            Receive(part, part.Length);
        }

        protected override void DecodePacket(byte[] data, uint reqId, uint serviceId)
        {
            // state is the SocketClient field as it stands when the frame is decoded; the framing
            // test expects it to follow byte 15 of that frame's header.
            decoded.Add(reqId + " " + serviceId + " " + state + " " + BitConverter.ToString(data));
        }
    }

    [Fact]
    public void FramesAreRejoinedAcrossReadsAndSplitWithinOne()
    {
        Probe p = new Probe();
        // Send returns the request id written into the frame, and two sends must get different
        // ids.
        uint first = p.Send(new byte[] { 1, 2, 3 }, 301);
        uint second = p.Send(null, 102);
        Assert.NotEqual(first, second);
        // A null body gives a frame of exactly HeadLength bytes, a header alone.
        Assert.Equal(SocketClient.HeadLength, p.sent[1].Length);
        // Writes 4 into byte 15 of the second header; the decoded line shows that value as the
        // frame's state.
        p.sent[1][15] = 4;
        // Both frames are laid end to end, as they would come over one stream.
        byte[] both = new byte[p.sent[0].Length + p.sent[1].Length];
        p.sent[0].CopyTo(both, 0);
        p.sent[1].CopyTo(both, p.sent[0].Length);

        // Five bytes are less than a header, so nothing may be decoded yet. The remaining bytes
        // complete the first frame and also hold the whole second frame, and both must come out in
        // order.
        p.Feed(both, 0, 5);
        Assert.Empty(p.decoded);
        p.Feed(both, 5, both.Length);
        // The first frame is 301 with state 0 and body 01-02-03; the second is 102 with state 4
        // and an empty hex string.
        Assert.Equal(new[] { first + " 301 0 01-02-03", second + " 102 4 " }, p.decoded);
    }

    [Fact]
    public void HeartbeatDisconnectAndReConnect()
    {
        using (GameServer server = new GameServer(0))
        using (GameHost game = Boot(server.Port, @"
            function GameManager.reconnectSucceed(state) again = state end
            net:connect(function(state) net:setheartbeat(0.5) end)"))
        {
            // With a 0.5 s heartbeat, this waits in 0.25 s steps for three pushes; the third must
            // be service 102 with size 0.
            Assert.True(game.RunUntil(() => game.Get("#pushes >= 3") is true, dt: 0.25f));
            Assert.Equal("102 0", game.Get("pushes[3]"));
            game.Lua("net:setheartbeat(0)");
            // An answer on its way when the heartbeat stops still arrives.
            Thread.Sleep(50);
            game.Frames(1);
            // beats is taken only after that frame. The eight 0.25 s frames that follow, two
            // seconds with no heartbeat, must then add no push.
            game.Lua("beats = #pushes");
            for (int i = 0; i < 8; i++)
            {
                // Advances one 0.25 s frame directly, with a short sleep so any reply has time to
                // arrive before the next frame.
                PlayerLoop.Frame(0.25f);
                Thread.Sleep(5);
            }
            Assert.Equal(true, game.Get("#pushes == beats"));

            // disconnect must call the clearLogin stub once and leave Connected false.
            // ReConnect(1, true) then returns true, and the reconnectSucceed override must receive
            // state 1 once the link is back.
            game.Lua("net:disconnect()");
            Assert.False((bool)game.Get("net:Connected(false, 1)"));
            Assert.Equal(1.0, game.Get("seen('clearLogin')"));
            Assert.True((bool)game.Get("net:ReConnect(1, true)"));
            Assert.True(game.RunUntil(() => game.Get("again == 1") is true, dt: 0.25f));
            Assert.True((bool)game.Get("net:Connected(false, 1)"));
        }
    }

    /// <summary>
    /// Flow: L for the loading view at the first failure, then F/T for the reconnect dialog's flg.
    /// </summary>
    const string Flow = @"
        flow = ''
        function GameManager.showLoading() flow = flow .. 'L' end
        function GameManager.showEnterReConnects(msg, flg)
            flow = flow .. (msg ~= expected and '?' or flg and 'T' or 'F')
            net:reconnect()
        end
        veltelix.GameDefine.EnterGame = true
    ";

    [Fact]
    public void UnansweredSendsLeadToTheReconnectFlow()
    {
        // A server that accepts connections and never answers.
        TcpListener mute = new TcpListener(IPAddress.Loopback, 0);
        // Port 0 lets the OS choose a free port, which is read back from LocalEndpoint.
        mute.Start();
        // Each reconnect success sends 301 again, and the request is never answered, so the
        // failure repeats. flow gains L at the first failure, then a letter per reconnect dialog.
        // Five entries must read LFFFT: flg is false on three dialogs and true on the fourth, and
        // '?' would mean a message other than netErrorMsg.
        using (GameHost game = Boot(((IPEndPoint)mute.LocalEndpoint).Port, Flow + @"
            expected = veltelix.NetManager.netErrorMsg
            function GameManager.reconnectSucceed() net:SendSimple({1}, 301) end
            net:connect(GameManager.reconnectSucceed)"))
        {
            Assert.True(game.RunUntil(() => game.Get("#flow == 5") is true, dt: 0.5f));
            Assert.Equal("LFFFT", game.Get("flow"));
        }
        mute.Stop();
    }

    [Fact]
    public void RefusedConnectionsAreReported()
    {
        // Nothing listens on FreePort's port, so each connect is refused. With EnterGame false,
        // the refusal goes to connetErrorMsg with the expected text. With EnterGame true, it runs
        // the reconnect flow, where the dialog must carry that same message with flg true: L then
        // T.
        using (GameHost game = Boot(LoopbackServer.FreePort(), Flow + @"
            veltelix.GameDefine.EnterGame = false
            expected = '服务器正在维护中, 请稍后重试...'
            net:connect(nil)"))
        {
            Assert.True(game.RunUntil(() => game.Get("seen('connetErrorMsg ' .. expected) == 1") is true));
            game.Lua("veltelix.GameDefine.EnterGame = true net:connect(nil)");
            Assert.True(game.RunUntil(() => game.Get("#flow == 2") is true, dt: 0.5f));
            Assert.Equal("LT", game.Get("flow"));
        }
    }

    [Fact]
    public void ErrorStatesReachTheErrorCallbackAndTheAlerts()
    {
        using (GameServer server = new GameServer(0))
        using (GameHost game = Boot(server.Port, @"
            errors = {}
            function ok() errors[#errors + 1] = 'ok' end
            function err(sd) errors[#errors + 1] = sd.serviceId .. ' ' .. sd.state end
            net:connect(function() connected = true end)"))
        {
            Assert.True(game.RunUntil(() => game.Get("connected") is true));
            // replyState sets the state the server answers with; a reply in state 4 must reach err
            // as '301 4', never ok.
            server.replyState = 4;
            game.Lua("net:Send(nil, 301, nil, ok, nil, err)");
            Assert.True(game.RunUntil(() => game.Get("#errors == 1") is true));
            server.replyState = 7;
            // With NetErrorSkip at 303, both 302 and 303 still reach err with state 7. The
            // assertions expect one showExitAlert with its fixed text and one showError each for 4
            // and 7, although two requests failed with 7.
            game.Lua("veltelix.GameDefine.NetErrorSkip = 303 net:Send(nil, 302, nil, ok, nil, err) net:Send(nil, 303, nil, ok, nil, err)");
            Assert.True(game.RunUntil(() => game.Get("#errors == 3") is true));
            Assert.Equal("301 4,302 7,303 7", game.Get("table.concat(errors, ',')"));
            Assert.Equal(1.0, game.Get("seen('showExitAlert 严重数据错误,请重启游戏或联系技术人员')"));
            Assert.Equal(1.0, game.Get("seen('showError 4')"));
            Assert.Equal(1.0, game.Get("seen('showError 7')"));
        }
    }

    [Fact]
    public void HttpRequestsCallBackWithTheirResults()
    {
        // The listener takes a free port, and a background thread answers every request with
        // 'METHOD path body', using status 404 for /missing and 200 otherwise.
        int port = LoopbackServer.FreePort();
        HttpListener http = new HttpListener();
        http.Prefixes.Add("http://127.0.0.1:" + port + "/");
        http.Start();
        new Thread(() =>
        {
            try
            {
                while (true)
                {
                    // GetContext blocks until a request arrives.
                    HttpListenerContext c = http.GetContext();
                    // The whole request body is read, so a POST form can be echoed back.
                    string body = new StreamReader(c.Request.InputStream).ReadToEnd();
                    c.Response.StatusCode = c.Request.Url.AbsolutePath == "/missing" ? 404 : 200;
                    byte[] answer = Encoding.UTF8.GetBytes(c.Request.HttpMethod + " " + c.Request.Url.AbsolutePath + " " + body);
                    c.Response.OutputStream.Write(answer, 0, answer.Length);
                    c.Response.Close();
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }) { IsBackground = true }.Start();

        // The port is used only for Prelude's socket settings; this test makes no socket connect.
        using (GameHost game = Boot(port, "url = 'http://127.0.0.1:" + port + "/' got = {}"))
        {
            // Passes a C# dictionary in as form, so the POST carries a=1 next to the two file
            // bytes, echoed as 'a=1&file=hi'.
            game.LuaCall("set", "form", new Dictionary<string, object> { { "a", 1 } });
            // Five requests are started before any wait: GET, POST with form and file, a 404 whose
            // callback stores w or false, Access.RequestURL, whose callback appends its extra
            // argument '!', and the WWWRequst coroutine started on the same Access component.
            game.Lua(@"
                net:SendWWW(url .. 'get', function(w) got.get = w.text end, nil, nil, nil, nil, nil)
                net:SendWWW(url .. 'post', function(w) got.post = w.text end, form, 'file', {104, 105}, 'f.txt', 'text/plain')
                net:SendWWW(url .. 'missing', function(w) got.missing = w or false end, nil, nil, nil, nil, nil)
                local access = UnityEngine.GameObject.Find('GameManager'):GetComponent(veltelix.Access.GetClassType())
                access:RequestURL(url .. 'access', function(text, p) got.access = text .. p end, '!')
                access:StartCoroutine(veltelix.Access.WWWRequst(url .. 'co', function(t) got.co = t end))");
            // Capture returns what is logged while the Lua runs; it must contain 'OpenURL' and the
            // full URL.
            string opened = GameHost.Capture(() => game.Lua("net:OpenURL(url .. 'open')"));

            Assert.True(game.RunUntil(() => game.Get("got.get and got.post and got.missing ~= nil and got.access and got.co ~= nil") is true));
            // got.get ends with a space because a GET has an empty body.
            Assert.Equal(new object[] { "GET /get ", "POST /post a=1&file=hi" }, game.Lua("return got.get, got.post"));
            Assert.Equal(false, game.Get("got.missing"));
            Assert.Equal("GET /access !", game.Get("got.access"));
            Assert.Equal("GET /co ", game.Get("got.co"));
            Assert.Contains("OpenURL http://127.0.0.1:" + port + "/open", opened);
        }
        // Stopping the listener makes the serving thread's GetContext throw, which ends its loop.
        http.Stop();
    }
}
