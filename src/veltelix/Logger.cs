using System;
using System.Diagnostics;
using System.Text;
using UnityEngine;

namespace veltelix
{
    /// <summary>
    /// Static logging with a level: a message prints when its level is at or below level. Also
    /// keeps labelled time gaps for measuring start-up steps.
    /// </summary>
    public class Logger : MonoBehaviour
    {
        public enum LogLevel
        {
            Fatal,
            Error,
            Info,
            Debug,
        }

        public static LogLevel level = LogLevel.Debug;

        static readonly Stopwatch clock = Stopwatch.StartNew();
        static long lastGap;
        static readonly StringBuilder times = new StringBuilder();

        /// <summary>
        /// ShowLog keeps every level; without it only fatal and error messages print.
        /// </summary>
        public static void initLog()
        {
            level = GameDefine.ShowLog ? LogLevel.Debug : LogLevel.Error;
        }

        public static void Fatal(object msg)
        {
            if (level >= LogLevel.Fatal)
                UnityEngine.Debug.LogError("[Fatal] " + msg);
        }

        public static void Error(object msg)
        {
            if (level >= LogLevel.Error)
                UnityEngine.Debug.LogError(msg);
        }

        public static void Info(object msg)
        {
            if (level >= LogLevel.Info)
                UnityEngine.Debug.Log(msg);
        }

        public static void Debug(object msg)
        {
            if (level >= LogLevel.Debug)
                UnityEngine.Debug.Log(msg);
        }

        public static void test(object msg)
        {
            Debug(msg);
        }

        public static void log(object msg)
        {
            Info(msg);
        }

        /// <summary>
        /// Records the milliseconds since the previous gap under the label and returns them.
        /// </summary>
        public static long setTimeGap(string label)
        {
            long now = clock.ElapsedMilliseconds;
            long gap = now - lastGap;
            lastGap = now;
            times.Append(label).Append(':').Append(gap).Append("ms;");
            return gap;
        }

        public static string getTimes()
        {
            return times.ToString();
        }

        public static void timesShow()
        {
            Info(getTimes());
        }
    }
}
