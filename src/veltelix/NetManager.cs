/*
 * Owns the game's socket connections, one proxy per integer type, and turns their connect, error
 * and reply events into calls on the Lua GameManager and Network modules through Util.CallMethod.
 * Connect and connect attach this class's handlers to a proxy. onConnected starts login, while
 * onConnectError and a reply watchdog armed by SendSimple feed enterReConnects, which retries once
 * and then asks Lua to prompt the player. ReConnect tears everything down through disconnect and
 * Clear, then reconnects after a coroutine delay. Step advances every socket, a throttled resend
 * queue and WWWRequest.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameFramework;
using LuaInterface;
using UnityEngine;

namespace veltelix
{
    /// <summary>
    /// One queued outgoing packet: the socket type to use, the payload bytes and the service id;
    /// sendCatch takes these from the front of sends in order.
    /// </summary>
    internal class SendData
    {
        internal int type;
        internal byte[] data;
        internal uint service;

        internal SendData(int type, byte[] data, uint service)
        {
            this.type = type;
            this.data = data;
            this.service = service;
        }
    }

    public class NetManager : View, IClear, IInit, IStep
    {
        public const string netErrorMsg = "网络异常\n建议确认网络通畅后重试!";

        public const int defaultType = 1;
        private const int timeout = 5;

        private static NetManager instance = null;
        /// <summary>
        /// Lazily fetches the instance from LuaHelper on first use and returns the cached one
        /// afterwards.
        /// </summary>
        public static NetManager GetInstance()
        {
            if (instance == null)
            {
                instance = LuaHelper.GetNetManager();
            }
            return instance;
        }

        /// <summary>
        /// Only this class can change it; connect sets it false, and onConnected passes it to login
        /// once the game is initialised.
        /// </summary>
        public bool reconnet { get; private set; }

        /// <summary>
        /// Static, so every NetManager shares one socket per type; GetSocket adds entries on demand
        /// and Clear empties the map.
        /// </summary>
        static private IDictionary<int, SocketClientProxy> sockets = new Dictionary<int, SocketClientProxy>();

        private int reconnectGap = 0;
        private int reconnectNum = 0;
        /// <summary>
        /// Maps socket type to a Time.time stamp; onConnected and a 10061 connect error remove the
        /// entry, and Clear empties the map.
        /// </summary>
        private IDictionary<int, float> reconnectTimes = new Dictionary<int, float>();
        /// <summary>
        /// The Lua function handed to connect, called at most once by onCallbackLua after a
        /// successful connect and then dropped.
        /// </summary>
        private LuaFunction connectCallback = null;
        /// <summary>
        /// Handles of the pending delayed Lua callback and the delayed reconnect, kept so a newer
        /// request can stop the older coroutine before starting its own.
        /// </summary>
        private Coroutine corLua = null;
        private Coroutine corConnect = null;

        private List<SendData> sends = new List<SendData>();
        /// <summary>
        /// Counts down Step calls between queue attempts; starting at 1 lets the first Step that
        /// finds queued data try at once.
        /// </summary>
        private int sendGap = 1;

        public void Init()
        {
            
        }

        /// <summary>
        /// Never returns null: a missing type gets a new proxy with id = type, so even a query such
        /// as Connected adds an entry.
        /// </summary>
        private SocketClientProxy GetSocket(int type = defaultType)
        {
            if (sockets.ContainsKey(type))
            {
                return sockets[type];
            }
            else
            {
                SocketClientProxy socket = new SocketClientProxy();
                socket.id = type;
                sockets.Add(type, socket);
                return socket;
            }
        }

        /// <summary>
        /// A socket already aimed at the same host and port is reused whatever its type; otherwise
        /// the socket for type is used or created. Either way its handlers are overwritten with the
        /// ones passed here plus this class's onMsgBack and onConnectError, and only then is
        /// Connect(host, port) called.
        /// </summary>
        public void Connect(String host, int port, OnConnected onCon, OnDisConnected onDis, int type = defaultType, Action<SessionData> onError = null)
        {
            SocketClientProxy cacheSocket = null;
            IList<SocketClientProxy> ls = new List<SocketClientProxy>(sockets.Values);
            foreach (SocketClientProxy s in ls)
            {
                if (s.port == port && s.host == host)
                {
                    cacheSocket = s;
                    break;
                }
            }

            if (cacheSocket == null)
            {
                cacheSocket = GetSocket(type);
            }

            cacheSocket.onConnected = onCon;
            cacheSocket.onDisConnected = onDis;
            cacheSocket.onError = onError;
            cacheSocket.onMsgBack = onMsgBack;
            cacheSocket.onConnectError = onConnectError;

            cacheSocket.Connect(host, port);
        }

        /// <summary>
        /// Passes really through to the proxy; asking about an unknown type creates that socket.
        /// </summary>
        public bool Connected(bool really = false, int type = defaultType)
        {
            return GetSocket(type).Connected(really);
        }

        /// <summary>
        /// disconnect closes the default socket and clears every socket, timer and login state; any
        /// reconnect still waiting is stopped, then connect runs after 2 seconds with the Lua
        /// GameManager.reconnectSucceed as its callback. Always returns true.
        /// </summary>
        public bool ReConnect(int type = defaultType, bool first = true)
        {
            disconnect();
            if (corConnect != null)
            {
                StopCoroutine(corConnect);
                corConnect = null;
            }
            corConnect = delayConnect(2, 0);
            return true;
        }

        /// <summary>
        /// Starts a fresh connection: sets GameLoadState to 1, resets reconnet, stores the Lua
        /// callback for onConnected to fire and connects the default socket to GameDefine.ServerIp
        /// and ServerPort.
        /// </summary>
        public void connect(LuaFunction callback)
        {
            GameDefine.GameLoadState = 1;
            reconnet = false;
            connectCallback = callback;
            GetInstance().Connect(GameDefine.ServerIp, GameDefine.ServerPort, onConnected, onDisConnected, defaultType, onError);
        }

        private IEnumerator onCallbackConn(float time, int state)
        {
            // The Lua function is looked up after the wait, not when the reconnect is scheduled.
            yield return new WaitForSeconds(time);
            LuaScriptMgr luaMgr = AppFacade.Instance.GetManager<LuaScriptMgr>("LuaScriptMgr");
            string funcName = "GameManager.reconnectSucceed";
            LuaFunction func = luaMgr.GetLuaFunction(funcName);
            connect(func);
        }
        private Coroutine delayConnect(float time, int state)
        {
            return StartCoroutine(onCallbackConn(time, state));
        }

        public void reconnect()
        {
            GetInstance().ReConnect();
        }

        /// <summary>
        /// Timers are cancelled first so a scheduled _ReConnectDelay or enterReConnects cannot fire
        /// after this close. Clear then drops every socket, stops the heartbeat and calls the Lua
        /// clearLogin.
        /// </summary>
        public void disconnect()
        {
            Timer.cancelInvoke(_ReConnectDelay);
            Timer.cancelInvoke(enterReConnects);
            int type = defaultType;
            SocketClientProxy socket = GetSocket(type);
            if (socket != null)
            {
                socket.Close();
                Debugger.LogWarning("[CS] disconnect");
            }
            Clear();
        }

        /// <summary>
        /// Nulls connectCallback after calling it, so one connect call fires its callback at most
        /// once even if onConnected runs again.
        /// </summary>
        private IEnumerator onCallbackLua(float time, int state)
        {
            yield return new WaitForSeconds(time);
            if (connectCallback != null)
            {
                connectCallback.Call(state);
                connectCallback = null;
            }
        }
        private Coroutine delayCallbackLua(float time, int state)
        {
            return StartCoroutine(onCallbackLua(time, state));
        }
        /// <summary>
        /// The socket answered, so pending retries and the watchdog are cancelled and loading
        /// cleared before the state is checked.
        /// </summary>
        private void onConnected(SocketTcp socketTcp)
        {
            Debugger.LogWarning("[From CS] onConnected");

            Timer.cancelInvoke(_ReConnectDelay);
            Timer.cancelInvoke(enterReConnects);

            onMsgBack();
            if (socketTcp.Connected(false))
            {
                if (corLua != null)
                {
                    StopCoroutine(corLua);
                    corLua = null;
                }
                // Replaces any pending callback, so only the latest connect reports state 1 to
                // Lua, after GameDefine.NetConnectGap.
                corLua = delayCallbackLua(GameDefine.NetConnectGap, 1);

                // Before GameDefine.GameInited a connect only fires the Lua callback; the counter
                // reset, progress, login and the CONNECT notification wait until the game is
                // initialised.
                if (!GameDefine.GameInited) return;

                // Resets the failure count so the next failure again gets one automatic retry in
                // enterReConnects.
                reconnectNum = 0;

                Util.CallMethod("GameManager", "setProgress", 0.1f);

                reconnectTimes.Remove(socketTcp.id);

                login(reconnet);

                showConncettip = true;

                ApplicationFacade.GetInstance().sendNotification(Notification.CONNECT);
            }
        }

        /// <summary>
        /// Passes netErrorMsg to the Lua GameManager.disConnect; no automatic retry starts here.
        /// </summary>
        private void onDisConnected()
        {
            Debugger.LogError("onDisConnected");

            Util.CallMethod("GameManager", "disConnect", netErrorMsg);
        }

        /// <summary>
        /// Parameterless overload, the form passed to Timer.invoke and Timer.cancelInvoke; it
        /// reports netErrorMsg.
        /// </summary>
        private void enterReConnects()
        {
            enterReConnects(netErrorMsg);
        }
        /// <summary>
        /// Before the player has entered the game the message only goes to the Lua connetErrorMsg,
        /// and while GameDefine.IsLossLogined is set the call is ignored.
        /// </summary>
        private void enterReConnects(string msg, bool flg = false)
        {
            Timer.cancelInvoke(_ReConnectDelay);
            Timer.cancelInvoke(enterReConnects);
            if (!GameDefine.EnterGame) // 未登录
            {
                Util.CallMethod("GameManager", "connetErrorMsg", msg);
                return;
            }

            if (GameDefine.IsLossLogined) // 断线中
            {
                return;
            }

            onMsgBack();
            // reconnectNum counts failures since the last initialised connect. Example: at 1 it
            // calls ReConnect and shows loading; at 2, 3 or 4 Lua shows the reconnect prompt with
            // flg as passed; from 5 on flg is forced true.
            ++reconnectNum;
            if (reconnectNum < 2)
            {
                ReConnect();
                showLoading();
            }
            else
            {
                if (reconnectNum > 4)
                    flg = true;

                Util.CallMethod("GameManager", "showEnterReConnects", msg, flg);
            }
        }

        /// <summary>
        /// Schedules _ReConnectDelay after time; disconnect, Clear, onConnected, enterReConnects
        /// and onConnectError all cancel it.
        /// </summary>
        public void doReConnectDelay(float time)
        {
            Timer.invoke(_ReConnectDelay, time);
        }
        public void _ReConnectDelay()
        {
            ReConnect();
        }

        private bool enterReconnect = true;
        /// <summary>
        /// Timers are cancelled first so this failure replaces any pending retry. While
        /// enterReconnect is set, error 10061 (connection refused in Windows Sockets) drops the
        /// type's retry stamp and passes a fixed message with flg true to enterReConnects; any
        /// other failure goes through the parameterless overload.
        /// </summary>
        private void onConnectError(SocketTcp socketTcp, Exception e)
        {
            Timer.cancelInvoke(_ReConnectDelay);
            Timer.cancelInvoke(enterReConnects);

            // The as-cast yields null for exceptions that are not socket errors, so those skip
            // every error-code check.
            System.Net.Sockets.SocketException se = (e as System.Net.Sockets.SocketException);
            if (enterReconnect)
            {
                if (se != null && se.ErrorCode == 10061)
                {
                    reconnectTimes.Remove(socketTcp.id);
                    enterReConnects("服务器正在维护中, 请稍后重试...", true);
                }
                else
                {
                    enterReConnects();
                }
            }
            else
            {
                if (se != null)
                {
                    if (se.ErrorCode == 10051)
                    {
                        Util.CallMethod("GameManager", "showExitAlert", e.Message);
                    }
                    else if (se.ErrorCode == 10061)
                    {
                        reconnectTimes.Remove(socketTcp.id);
                        Util.CallMethod("GameManager", "showExitAlert", se.Message);
                    }
                    else
                    {
                        Util.CallMethod("GameManager", "showTip", se.ErrorCode + ":" + se.Message, 2);
                    }
                }
            }
        }

        private bool showConncettip = true;
        /// <summary>
        /// State 4 clears showConncettip and shows an exit alert. Errors from the service
        /// GameDefine.NetErrorSkip stop here; every other error, state 4 included, reaches the Lua
        /// showError with its state.
        /// </summary>
        private void onError(SessionData sd)
        {
            if (sd.state == 4) // 报错直接退出游戏
            {
                showConncettip = false;
                Util.CallMethod("GameManager", "showExitAlert", "严重数据错误,请重启游戏或联系技术人员");
            }
            if (sd.serviceId == GameDefine.NetErrorSkip) return;

            // 服务器内部错误 弹出提示
            Util.CallMethod("GameManager", "showError", sd.state);
        }

        /// <summary>
        /// Connect hands this to each socket, and onConnected and enterReConnects call it directly.
        /// It cancels the reply watchdog armed by SendSimple and any pending loading display, then
        /// tells Lua to clear loading.
        /// </summary>
        private void onMsgBack()
        {
            Timer.cancelInvoke(enterReConnects);
            // clear loading
            Timer.cancelInvoke(showLoading);
            Util.CallMethod("GameManager", "clearLoading");
        }

        public void onMsgBroadcast(SessionData sd)
        {
            Util.CallMethod("Network", "OnCallback", sd);
        }

        public void leamLogined(SessionData sd)
        {
            Util.CallMethod("GameManager", "onTeamLogined", sd);
        }

        public void login(bool reconnet)
        {
            Util.CallMethod("GameManager", "login", reconnet);
        }

        private static void showLoading()
        {
            Util.CallMethod("GameManager", "showLoading", true);
        }

        #region socket api
        /// <summary>
        /// Listeners always go on the default socket.
        /// </summary>
        public void AddListener(UInt32 serviceId, LuaFunction callBack)
        {
            GetSocket().AddListener(serviceId, callBack);
        }

        public void RemoveListener(UInt32 serviceId, LuaFunction callBack)
        {
            GetSocket().RemoveListener(serviceId, callBack);
        }

        /// <summary>
        /// Lua-table sends go straight to the default socket with no byte payload and never arm the
        /// reply watchdog.
        /// </summary>
        public void Send(LuaTable luaObj, UInt32 service, string modulName = null, LuaFunction callBack = null, object cbParam = null, LuaFunction errorcallBack = null)
        {
            GetSocket().Send(luaObj, null, service, modulName, callBack, cbParam, errorcallBack);
        }

        /// <summary>
        /// 简化版socket.send
        /// </summary>
        public void SendSlim(LuaTable luaObj, UInt32 service, string modulName = null, LuaFunction callBack = null, object cbParam = null)
        {
            GetSocket().Send(luaObj, null, service, modulName, callBack, cbParam, null);
        }

        /// <summary>
        /// The SendData variants differ only in cbParam's type (object, int, string) and all funnel
        /// into the private Send on the default socket.
        /// </summary>
        public void SendData(LuaTable luaObj, byte[] obj, UInt32 serviceid, string modulName = null, LuaFunction callBack = null, object cbParam = null, LuaFunction errorcallBack = null)
        {
            Send(luaObj, defaultType, obj, serviceid, modulName, callBack, cbParam, errorcallBack);
        }
        public void SendDataInt(LuaTable luaObj, byte[] obj, UInt32 serviceid, string modulName = null, LuaFunction callBack = null, int cbParam = 0, LuaFunction errorcallBack = null)
        {
            Send(luaObj, defaultType, obj, serviceid, modulName, callBack, cbParam, errorcallBack);
        }
        /// <summary>
        /// string类型参数
        /// </summary>
        public void SendDataString(LuaTable luaObj, byte[] obj, UInt32 serviceid, string modulName = null, LuaFunction callBack = null, string cbParam = null, LuaFunction errorcallBack = null)
        {
            Send(luaObj, defaultType, obj, serviceid, modulName, callBack, cbParam, errorcallBack);
        }

        public void SendDataSlim(LuaTable luaObj, byte[] obj, UInt32 serviceid, string modulName = null, LuaFunction callBack = null, object cbParam = null)
        {
            Send(luaObj, defaultType, obj, serviceid, modulName, callBack, cbParam);
        }

        /// <summary>
        /// Fire-and-forget packets with neither callback go through SendSimple and so arm the reply
        /// watchdog; those with a callback use the socket's own Send.
        /// </summary>
        private void Send(LuaTable luaObj, int type, byte[] obj, UInt32 serviceid, string modulName = null, LuaFunction callBack = null, object cbParam = null, LuaFunction errorcallBack = null)
        {
            if (callBack == null && errorcallBack == null)
            {
                SendSimple(type, obj, serviceid);
            }
            else
            {
                GetSocket(type).Send(luaObj, obj, serviceid, modulName, callBack, cbParam, errorcallBack);
            }
        }

        public void sendLastError(SocketClientProxy socket = null)
        {
            // A null argument falls back to the default socket.
            socket = socket ?? GetSocket();
            socket.sendLastError();
        }

        public void SendSimple(byte[] obj, UInt32 service)
        {
            SendSimple(defaultType, obj, service);
        }
        /// <summary>
        /// Rearms the watchdog to run enterReConnects timeout + 3 = 8 Timer units after this send.
        /// Cancelling first keeps one pending, so it fires only if onMsgBack does not run within 8
        /// of the latest send.
        /// </summary>
        public void SendSimple(int type, byte[] obj, UInt32 service)
        {
            GetSocket(type).SendSimple(obj, service);
            Timer.cancelInvoke(enterReConnects);
            Timer.invoke(enterReConnects, timeout + 3);
        }
        private void catchSend(int type, byte[] data, UInt32 service)
        {
            sends.Add(new SendData(type, data, service));
        }
        /// <summary>
        /// Acts on every fifth call: sendGap 1 drops to 0 and it tries, then resets to 5. Only the
        /// head entry is tried; if its socket is not connected or SendSimple returns false, it
        /// stays first for the next try, keeping order. The proxy's SendSimple is used directly, so
        /// no watchdog is armed.
        /// </summary>
        private void sendCatch()
        {
            if (0 == --sendGap)
            {
                sendGap = 5;

                SendData sendData = sends[0];
                SocketClientProxy socket = GetSocket(sendData.type);
                if (socket.Connected(false) && socket.SendSimple(sendData.data, sendData.service))
                {
                    sends.RemoveAt(0);
                }
            }
        }
        #endregion

        /// <summary>
        /// Heartbeat: an empty payload to GameDefine.Connect_Empty on the default socket; it calls
        /// the proxy directly, so it arms no watchdog.
        /// </summary>
        public void checkConnect()
        {
            GetSocket().SendSimple(null, GameDefine.Connect_Empty);
        }
        /// <summary>
        /// A speed of 0 or less stops the heartbeat, which is how Clear turns it off; any positive
        /// value schedules checkConnect with speed as its delay.
        /// </summary>
        public void setheartbeat(float speed)
        {
            if (speed <= 0)
            {
                Timer.cancelInvoke(checkConnect);
            }
            else
            {
                Timer.invoke(checkConnect, speed, 0);
            }

        }

        public void SendWWW(string url, WWWRequested callBack = null, IDictionary<String, System.Object> data = null,
               String binaryField = null, Byte[] binary = null, String binaryFileName = null, String mimeType = null)
        {
            WWWRequest.Request(url, callBack, data, binaryField, binary, binaryFileName, mimeType);
        }

        public void OpenURL(String path)
        {
            Application.OpenURL(path);
        }

        public void Step()
        {
            if (!enterReconnect && reconnectTimes.Count > 0)
            {
                if (reconnectGap++ >= 30)
                {
                    reconnectGap = 0;

                    IList<int> keys = new List<int>(reconnectTimes.Keys);
                    foreach (int type in keys)
                    {
                        float time = reconnectTimes[type];
                        float curTime = Time.time;
                        Logger.Info("NetManager.Step:type=" + type + ",time=" + time + ",curTime=" + curTime);
                        if (curTime >= time + timeout)
                        {
                            if (ReConnect(type, false))
                            {
                                reconnectTimes[type] = curTime;
                            }
                            else
                            {
                                reconnectTimes.Remove(type);
                            }
                        }
                    }
                }
            }

            if (sockets.Count > 0)
            {
                // Walks a snapshot, so if anything reached from s.Step changes sockets (disconnect
                // ends in Clear, which empties it) the loop still runs over the copy.
                IList<SocketClientProxy> ls = new List<SocketClientProxy>(sockets.Values);
                foreach (SocketClientProxy s in ls)
                {
                    s.Step();
                }
            }

            // sendCatch reads sends[0], so it runs only when the queue holds something.
            if (sends.Count > 0)
            {
                sendCatch();
            }

            WWWRequest.Update();
        }

        /// <summary>
        /// Each proxy is cleared before the map is emptied, so later GetSocket calls build new
        /// proxies. Retry stamps, the loading, watchdog and reconnect timers and the heartbeat all
        /// stop before Lua clearLogin runs.
        /// </summary>
        public void Clear()
        {
            IList<SocketClientProxy> ls = new List<SocketClientProxy>(sockets.Values);
            foreach (SocketClientProxy s in ls)
            {
                s.Clear();
            }
            sockets.Clear();
            reconnectTimes.Clear();
            Timer.cancelInvoke(showLoading);
            Timer.cancelInvoke(enterReConnects);
            Timer.cancelInvoke(_ReConnectDelay);
            setheartbeat(0);
            Util.CallMethod("GameManager", "clearLogin");
        }
        
    }
}
