/*
 * Bridges the MangoSdk platform SDK and the Lua Access module. The Do methods issue SDK calls and
 * pass gameObjectName with callback names that match the private methods below; those methods
 * parse the SDK's result strings and forward outcomes to Lua through Util.CallMethod. Awake starts
 * initialisation and the update query. A successful init registers UserCallback, and a login
 * arriving there runs through LoginCallback to CheckLogin, which verifies the token before userId
 * is set and Lua learns of the login; a logout clears userId.
 */
using System;
using Valnerel.MangoSdk;
using GameFramework;
using UnityEngine;
using LuaInterface;
using System.Text;
using System.Collections.Generic;
using LitJson;

namespace veltelix
{
    public class SDKManager : View, IClear, IInit, IStep
    {
        /// <summary>
        /// Each callback constant equals the name of a private method below; CODE, MESSAGE and DATA
        /// are the JSON keys read from SDK results.
        /// </summary>
        private const string INIT_CALLBACK = "InitCallback";

        private const string USER_CALLBACK = "UserCallback";

        private const string PAY_CALLBACK = "PayCallback";

        private const string EXIT_CALLBACK = "ExitCallback";

        private const string QUERY_UPDATE_CALLBACK = "QueryUpdateCallback";

        private const string CODE = "code";

        private const string MESSAGE = "message";

        private const string DATA = "data";
        
        /// <summary>
        /// Passed with every callback name given to the SDK.
        /// </summary>
        private string gameObjectName = "GameManager";

        /// <summary>
        /// Set only by CheckLogin from a verified response, cleared on logout, read by GetUserId.
        /// </summary>
        private string userId = string.Empty;

        private static SDKManager instance = null;
        public static SDKManager GetInstance()
        {
            if (instance == null)
            {
                instance = LuaHelper.GetSDKManager();
            }
            return instance;
        }

        /// <summary>
        /// Clear, Init and Step do nothing; the work starts in Awake.
        /// </summary>
        public void Clear()
        {
        }

        public void Init()
        {
        }

        public void Step()
        {
        }

        /// <summary>
        /// Init is requested before the update query.
        /// </summary>
        public void Awake()
        {
            DoInit();
            DoUpdate();
        }

        public void DoInit()
        {
            MangoSdk.Init(gameObjectName, INIT_CALLBACK);
        }

        public void DoLogin()
        {
            MangoSdk.Login("自定义数据，在登录结果中会原样返回");
        }

        public void DoLogout()
        {
            MangoSdk.Logout("自定义数据，在注销结果中会原样返回");
        }

        /// <summary>
        /// The payment result comes back to PayCallback.
        /// </summary>
        public void DoPay(PayParams param)
        {
            MangoSdk.Pay(gameObjectName, PAY_CALLBACK, param);
        }

        public void DoSubmitData()
        {
            Util.CallMethod("Access", "submitData", 3);
        }

        public void DoExit()
        {
            MangoSdk.Exit(gameObjectName, EXIT_CALLBACK);
        }

        public void DoUpdate()
        {
            MangoSdk.QueryUpdate(gameObjectName, QUERY_UPDATE_CALLBACK, true);
        }

        #region 

        /// <summary>
        /// Unlike the other callbacks, the result is a bare integer, not JSON, and int.Parse throws
        /// on anything else. Codes -1 and 1 to 4 map to fixed texts and any other code to a
        /// fallback text; the text is only logged and nothing reaches Lua.
        /// </summary>
        private void QueryUpdateCallback(string result)
        {
            Dictionary<int, string> codeMap = new Dictionary<int, string>();
            codeMap.Add(-1, "请求失败");
            codeMap.Add(1, "未知错误");
            codeMap.Add(2, "没有更新");
            codeMap.Add(3, "有非强更版本");
            codeMap.Add(4, "有强更版本");

            int code = int.Parse(result);
            string message = codeMap.ContainsKey(code) ? codeMap[code] : "无效的错误码";
            
            PrintLog(QUERY_UPDATE_CALLBACK, message);
        }

        /// <summary>
        /// Dispatches on code: 0 is a login that still needs server verification, 1 a failed login
        /// reported to Lua loginCallback with false, 2 a logout that clears userId and calls
        /// logoutCallback; other codes are only logged. The casts need code to be a JSON integer
        /// and message a string.
        /// </summary>
        private void UserCallback(string result)
        {
            JsonData response = JsonMapper.ToObject(result);
            int code = (int)response[CODE];
            string message = (string)response[MESSAGE];
            JsonData data = response[DATA];

            Debugger.Log("UserCallback[" + code + "]: " + result);
            if (code == 0)
            {
                LoginCallback(data);
            }
            else if (code == 1)
            {
                string customData = (string)data["customData"];
                PrintLog(USER_CALLBACK, string.Format("code:{0}\nmessage:{1}\ncustomData:{2}", code, message, customData));
                Util.CallMethod("Access", "loginCallback", false, null, null, null, "登录失败, Code码 " + code);
            }
            else if (code == 2)
            {
                string customData = (string)data["customData"];
                PrintLog(USER_CALLBACK, string.Format("code:{0}\nmessage:{1}\ncustomData:{2}", code, message, customData));

                userId = String.Empty;
                Util.CallMethod("Access", "logoutCallback");
            }
        }

        /// <summary>
        /// UserCallback is registered only here and only when init returns code 0.
        /// </summary>
        private void InitCallback(string result)
        {
            JsonData response = JsonMapper.ToObject(result);
            int code = (int)response[CODE];
            string message = (string)response[MESSAGE];
            PrintLog(INIT_CALLBACK, string.Format("code:{0}\nmessage:{1}", code, message));
            if (code == 0)
            {
                MangoSdk.SetUserCallback(gameObjectName, USER_CALLBACK);
            }
        }

        private void PayCallback(string result)
        {
            JsonData response = JsonMapper.ToObject(result);
            int code = (int)response[CODE];
            string message = (string)response[MESSAGE];
            PrintLog(PAY_CALLBACK, string.Format("code:{0}\nmessage:{1}", code, message));

            // Only code 0 counts as a paid order; every other code reports false to Lua.
            if (code == 0)
            {
                Util.CallMethod("Access", "payCallback", true);
            }
            else
            {
                Util.CallMethod("Access", "payCallback", false);
            }
        }

        private void ExitCallback(string result)
        {
            JsonData response = JsonMapper.ToObject(result);
            int code = (int)response[CODE];
            string message = (string)response[MESSAGE];
            PrintLog(EXIT_CALLBACK, string.Format("code:{0}\nmessage:{1}", code, message));
            // The raw exit code goes to Lua unchanged.
            Util.CallMethod("Access", "exitCallback", code);
        }

        /// <summary>
        /// Reads the SDK's login fields; isGameReleased is true only for the integer 1. The local
        /// userId is the SDK's own and does not touch the field, which waits for CheckLogin's
        /// verified value.
        /// </summary>
        private void LoginCallback(JsonData data)
        {
            string packageId = (string)data["packageId"];
            int appId = (int)data["appId"];
            string token = (string)data["token"];
            string userId = (string)data["userId"];
            string userName = (string)data["userName"];
            string customData = (string)data["customData"];
            string exInfo = (string)data["exInfo"];
            bool isGameReleased = (int)data["isGameReleased"] == 1;
            int channelId = (int)data["channelId"];
            StringBuilder str = new StringBuilder();
            str.AppendLine(string.Format("packageId:{0}", packageId));
            str.AppendLine(string.Format("appId:{0}", appId));
            str.AppendLine(string.Format("token:{0}", string.IsNullOrEmpty(token) ? token : "***"));
            str.AppendLine(string.Format("userId:{0}", userId));
            str.AppendLine(string.Format("userName:{0}", userName));
            str.AppendLine(string.Format("customData:{0}", customData));
            str.AppendLine(string.Format("exInfo:{0}", exInfo));
            str.AppendLine(string.Format("isGameReleased:{0}", isGameReleased));
            str.AppendLine(string.Format("channelId:{0}", channelId));
            PrintLog("LoginCallback", str.ToString());

            CheckLogin(packageId, appId, userId, token, exInfo, isGameReleased);
        }

        private void PrintLog(string method, string log)
        {
            Debugger.Log(method + " = " + log);
        }

        private string CreateTestOrderId()
        {
            long orderId = (long)((DateTime.Now - DateTime.Parse("01/01/1970")).TotalSeconds);
            return orderId.ToString();
        }

        /// <summary>
        /// Empty until a login has been verified, and again after a logout.
        /// </summary>
        public string GetUserId()
        {
            return userId;
        }

        /// <summary>
        /// Success here is code 200, unlike the SDK's 0. Then this.userId comes from the check's
        /// response, and Lua loginCallback gets true, packageId, token, that userId and exInfo. A
        /// failure code or exception gives false, three nulls and a message.
        /// </summary>
        private void CheckLogin(string packageId, int appId, string userId, string token, string exInfo, bool isGameReleased)
        {
            try
            {
                // Blocks the calling thread until the check returns; a thrown error is logged and
                // reaches Lua as a failed login.
                string result = Assets.CheckLoginTest.getCheckLoginResult(appId, packageId, token, userId, exInfo, isGameReleased);

                Debugger.Log("Check login response:" + result);
                JsonData response = JsonMapper.ToObject(result);
                int code = (int)response[CODE];
                string message = (string)response[MESSAGE];

                if (code == 200)
                {
                    JsonData data = response[DATA];
                    this.userId = (string)data["userId"];

                    Util.CallMethod("Access", "loginCallback", true, packageId, token, this.userId, exInfo);
                }
                else
                {
                    Util.CallMethod("Access", "loginCallback", false, null, null, null, "验证失败, Code码 " + code);
                }
            }
            catch (Exception ex)
            {
                Debugger.Log("Check login exception:" + ex.Message);
                Util.CallMethod("Access", "loginCallback", false, null, null, null, "验证失败, " + ex.Message);
            }
        }

        private long CreateTimeStamp()
        {
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalSeconds);
        }

        private void EnterGame()
        {
            Util.CallMethod("Access", "submitData", 1);
        }
        #endregion
    }
}
