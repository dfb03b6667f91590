using UnityEngine;

namespace veltelix
{
    /// <summary>
    /// Process-wide settings and state shared by the managers and the scripts. ServerIp and
    /// ServerPort are settings for the game server's address: scripts set them before connecting.
    /// </summary>
    public class GameDefine
    {
        public static bool ShowLog = true;
        public static bool ShowNetLog = false;
        public static bool Use_Version = true;
        public static bool IsRelease = false;
        public static bool initData = false;
        public static bool GameInited = false;
        public static bool IsLossLogined = false;
        public static bool EnterGame = false;

        public static string ResourcesUrl = "";
        public static string G_ = "";
        public static string TEAM_MUSIC = "TEAM_MUSIC";
        public static string UndoneDownFileKey = "UndoneDownFile_";
        public static string UpdateVersion = "";
        public static string ServerIp = "127.0.0.1";
        public static string CG_Enable = "CG_Enable";
        public static string ClickEffect = "click";

        public static uint NetErrorSkip = 0;
        public static uint Connect_Empty = (uint)Service.CONNECT_EMPTY;

        public static int GameLoadState = 0;
        public static int ServerPort = 9000;
        public static int netMaxFactor = 20;
        public static int netMinFactor = 2;

        public static long serverTime = 0;

        /// <summary>
        /// Seconds between a connect and the Lua callback that reports it.
        /// </summary>
        public static float NetConnectGap = 0.2f;

        public static float timeSinceStartup
        {
            get { return Time.realtimeSinceStartup; }
        }
    }
}
