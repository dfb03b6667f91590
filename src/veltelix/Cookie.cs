/*
 * Stores small string values in PlayerPrefs and byte arrays as files under a "data" folder in
 * persistentDataPath. Either kind can carry an expiry, kept as another PlayerPrefs string under
 * the key plus "_T". The expiry is an absolute time compared with a now value that the caller
 * passes. Reads check it only when now is positive and expireValue is false, and an expired key is
 * not deleted. Strings are URL-escaped when stored and unescaped when read.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;

using veltelix;

namespace veltelix
{
    public class Cookie
    {
        const string TIME = "_T";

        public static bool cacheMemory = false;

        static string dataDir = Path.Combine(Application.persistentDataPath, "data");

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <param name="expireTime">过期时间 单位毫秒</param>
        public static void set(string key, string value, long expireTime = 0, Encoding encod = null)
        {
            // The value is stored URL-escaped in the given encoding, UTF-8 by default, and get
            // must use the same encoding to restore it.
            PlayerPrefs.SetString(key, WWW.EscapeURL(value, encod ?? Encoding.UTF8));
            // A value stored without an expiry must not keep one set for an earlier value.
            PlayerPrefs.DeleteKey(key + TIME);
            PlayerPrefs.Save();

            if (expireTime > 0)
            {
                // expireTime is the absolute time after which the key counts as expired, in the
                // same unit as the now passed to get, not a duration.
                setExpireTime(key, expireTime);
            }
        }

        public static string get(string key, string defaultValue = null, bool expireValue = false, long now = 0, Encoding encod = null)
        {
            if (!expireValue && (now > 0 && isExpire(key, now)))
            {
                return defaultValue;
            }
            // A missing key returns defaultValue, which also passes through the unescape step.
            return WWW.UnEscapeURL(PlayerPrefs.GetString(key, defaultValue), encod ?? Encoding.UTF8);
        }


        public static void deleteString(string key)
        {
            PlayerPrefs.DeleteKey(key);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// 是否过期
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="now">现在的时间</param>
        /// <returns></returns>
        public static bool isExpire(string key, long now)
        {
            long time = getExpireTime(key);
            // A zero or missing expiry never expires. For example, with expiry 5000 the key is
            // still valid at now 5000 and expired at now 5001.
            return (time > 0 && now > time);
        }

        static long getExpireTime(string key)
        {
            // Reads with now 0, so the expiry entry itself is never checked for expiry; a
            // non-numeric stored value makes Int64.Parse throw.
            return Int64.Parse(get(key + TIME, "0"));
        }

        static void setExpireTime(string key, long time)
        {
            set(key + TIME, time.ToString());
        }

        /// <summary>
        /// 保存data
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="data">数据</param>
        /// <param name="expireTime">过期时间</param>
        public static bool saveData(string key, byte[] data, long expireTime = 0)
        {
            if (expireTime > 0)
            {
                // Without an expireTime, any expiry set earlier for this key stays in place.
                setExpireTime(key, expireTime);
            }
            // The key is used as a file name under the data folder.
            return FileTool.writeBytesToFile(Path.Combine(dataDir, key), data);
        }


        /// <summary>
        /// 根据key取数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="expireValue">是否带过期时间一起返回</param>
        /// <returns></returns>
        public static byte[] getData(string key, bool expireValue = false, long now = 0)
        {
            if (!expireValue && now > 0 && isExpire(key, now))
            {
                return null;
            }
            return FileTool.readBytesFromFile(Path.Combine(dataDir, key));
        }

        public static void deleteData(string key)
        {
            FileTool.DeleteFile((Path.Combine(dataDir, key)));
        }

        /// <summary>
        /// 清除data数据
        /// </summary>
        public static void clearCache()
        {
            // Deletes every saved data file at once; PlayerPrefs strings and expiry entries are
            // left in place.
            FileTool.DeleteDirectory(dataDir);
        }

    }
}
