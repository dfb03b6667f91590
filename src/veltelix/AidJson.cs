/*
 * Reads and writes text files under two base folders, passing both a data path and an app path to
 * Portable.ReadFromFile. In the Windows or macOS editor the data path is replaced by the app path,
 * so reads and writes there both use the app folder. Read failures are logged instead of thrown.
 */
using veltelix;
using SimpleJSON;
using System;
using UnityEngine;

namespace veltelix
{
    public class AidJson
    {
        public AidJson()
        {
        }

        public static JSONNode readJsonFromFile(string path)
        {
            string jsonStr = string.Empty;

            string dataPath = GameFramework.Util.VolDataPath + "/" + path;
            string appPath = GameFramework.Util.VolAppPath + "/" + path;
            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
            {
                dataPath = GameFramework.Util.VolAppPath + "/" + path;
            }

            try
            {
                jsonStr = Portable.ReadFromFile(dataPath, appPath);
            }
            catch (Exception e)
            {
                // After a logged failure jsonStr stays empty, and that empty string is still
                // passed to JSONNode.Parse.
                Logger.Error(e);
            }

            return JSONNode.Parse(jsonStr);
        }

        public static string readContentFromFile(string path)
        {
            string content = string.Empty;

            string dataPath = GameFramework.Util.VolDataPath + "/" + path;
            string appPath = GameFramework.Util.VolAppPath + "/" + path;
            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
            {
                dataPath = GameFramework.Util.VolAppPath + "/" + path;
            }

            try
            {
                content = Portable.ReadFromFile(dataPath, appPath);
            }
            catch (Exception e)
            {
                // On failure the empty string is returned.
                Logger.Error(e);
            }

            return content;
        }

        public static void writeContentToFile(string filename, string content)
        {
            string path = GameFramework.Util.VolDataPath + "/" + filename;
            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
            {
                path = GameFramework.Util.VolAppPath + "/" + filename;
            }

            // Outside the editor, writes go only to the data folder, while reads are also given
            // the app path.
            Portable.WriteToFile(path, content);
        }

    }
}
