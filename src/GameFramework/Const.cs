/*
 * Holds global settings as static fields that any code or script can read and assign at run time,
 * with a few const values for what must be fixed at compile time.
 */
using UnityEngine;

namespace GameFramework
{
    /// <summary>
    /// Framework settings shared with the scripts; a change from any script is seen process-wide.
    /// </summary>
    public class Const
    {
        /// <summary>
        /// Const values are copied into the code that uses them, so a change takes effect only
        /// after that code is compiled again.
        /// </summary>
        public const bool ExampleMode = false;
        public const bool AutoWrapMode = false;

        public static bool DebugMode = false;
        public static bool UpdateMode = false;
        public static bool isRelease = false;
        public static bool showErrorOnScreen = false;
        public static bool showFrameRate = false;
        public static bool UsePbc = true;
        public static bool UseLpeg = false;
        public static bool UsePbLua = false;
        public static bool UseCJson = false;
        public static bool UseSproto = false;
        public static bool LuaEncode = false;

        public static int TimerInterval = 1;
        public static int GameFrameRate = 30;

        public static TextAsset[] luaScripts = null;

        public static string UserId = string.Empty;
        public static string AppName = "GameClient";
        /// <summary>
        /// Computed once, when the class is first used, from the AppName of that moment, giving
        /// "GameClient_". Assigning AppName later leaves AppPrefix unchanged.
        /// </summary>
        public static string AppPrefix = AppName + "_";
        public static string SocketAddress = "127.0.0.1";
        public static int SocketPort = 9000;

        public static string StreamFolder = "StreamingAssets";
        public static string VolatileFolder = "persistent";
        public static string LuaFolder = "lua";
        public static string androidABPath = "Android";
        public static string iOSABPath = "iOS";
        public static string pcABPath = "PC";
        public static string ABSuffix = ".unity3d";
        public static string PrefabSuffix = ".prefab";
        public static string AduioSubffix = ".mp3";
        public static string AduioWavSubffix = ".wav";
        public static string AduioOggSubffix = ".ogg";
        public static string EditorRscsPath = "Assets/Resources/";
        public static string EditorAudioPath = "Assets/Resources/Sounds/";

        public const string LuaBasePath = "Resources/lua/";
        public const string LuaWrapPath = "Resources/lua/wrap/";
        public const string WebUrl = "http://localhost/";
    }
}
