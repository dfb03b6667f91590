/*
 * Time helpers built on millisecond or second counts since 1970-01-01. They produce duration text
 * in Chinese units, formatted dates, the week and day of the year, and clock-style strings. They
 * also convert between local date strings and Unix seconds. The millisecond functions use the
 * constants below, and the second-based ones work through TimeSpan ticks.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace veltelix
{
    public class DateUtil
    {
        public enum TimeType
        {
            year,
            month,
            week,
            day,
            hour,
            minute,
            second,
            millisecond,
        }

        /// <summary>
        /// Durations are in milliseconds; month is fixed at 30 days and year at 365, so
        /// getTimeShort gives approximate units.
        /// </summary>
        public const long second = 1000L;
        public const long minute = second * 60;
        public const long hour = minute * 60;
        public const long day = hour * 24;
        public const long week = day * 7;
        public const long month = day * 30;//30天
        public const long year = day * 365;

        public DateUtil()
        {
        }

        /// <summary>
        /// 手机状态栏显示时间格式大约
        /// </summary>
        /// <param name="time">毫秒</param>
        public static string getTimeShort(long time, int len = 1)
        {
            // Units are taken largest first, and each one used lowers len; units that do not fit
            // are skipped without using len. For example, with len 2, 90,300,000 ms gives "1天1时"
            // and 86,700,000 ms gives "1天5分".
            StringBuilder s = new StringBuilder();

            Action<long, string> ac = (u, c) =>
            {
                // Integer division gives the count of this unit, and the remainder carries on to
                // the smaller units.
                long yu = time / u;
                s.Append(yu);
                s.Append(c);
                time -= u * yu;
                len--;
            };
            // The year step does not test len, so years are shown even when len is 0.
            if (time >= year)
            {
                ac(year, "年");
            }
            if (len > 0 && time >= month)
            {
                ac(month, "月");
            }
            if (len > 0 && time >= week)
            {
                ac(week, "周");
            }
            if (len > 0 && time >= day)
            {
                ac(day, "天");
            }
            if (len > 0 && time >= hour)
            {
                ac(hour, "时");
            }
            if (len > 0 && time >= minute)
            {
                ac(minute, "分");
            }
            if (len > 0 && time >= second)
            {
                ac(second, "秒");
            }

            // Anything below one second gives "0秒".
            if (s.Length < 1)
            {
                s.Append("0秒");
            }
            return s.ToString();
        }


        /**
         * 返回 yyyy-MM-dd HH:mm:ss
         */
        public static string GetDateTimeByMillisecond(long millisecond, int type = 1)
        {
            string format = "yyyy-MM-dd HH:mm:ss";
            // Type 1 gives date and time, type 2 the date only, and any other value the time only.
            if (type == 1)
            {
                format = "yyyy-MM-dd HH:mm:ss";
            }
            else if (type == 2)
            {
                format = "yyyy-MM-dd";
            }
            else
            {
                format = "HH:mm:ss";
            }
            return GetDateTimeByMillisecond(millisecond, format);
        }
        public static string GetDateTimeByMillisecond(long millisecond, string format)
        {
            DateTime dateTime = convertTime(millisecond);
            return dateTime.ToString(format);
        }

        public static DateTime convertTime(long time)
        {
            DateTime startTime = new DateTime(1970, 1, 1);    // 当地时区
            long lTime = startTime.Ticks;// 1970-01-01 00:00:00 的 Ticks 值
            // Appending "0000" multiplies milliseconds by 10,000, the ticks per millisecond.
            // Adding the ticks of 1970 gives the instant, which is then converted from UTC to
            // local time.
            long t = long.Parse(time + "0000") + lTime;
            DateTime dt = new DateTime(t);
            return TimeZone.CurrentTimeZone.ToLocalTime(dt);
        }

        public static int GetWeekOfYear(long time)
        {
            DateTime dateTime = convertTime(time);
            GregorianCalendar gc = new GregorianCalendar();
            // With the FirstDay rule and a Monday start, week 1 is the week containing 1 January,
            // however short that week is.
            return gc.GetWeekOfYear(dateTime, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
        }

        public static int GetDayOfYear(long time)
        {
            DateTime dateTime = convertTime(time);
            GregorianCalendar gc = new GregorianCalendar();
            return gc.GetDayOfYear(dateTime);
        }

        public static string GetTime(double time)
        {
            if (time < 0)
            {
                return "00:00:00";
            }
            string s = string.Empty;
            int h = (int)(time / 3600);
            // Each part is zero-padded to two digits and hours do not wrap at 24; for example,
            // 3725 seconds gives "01:02:05" and 90000 gives "25:00:00".
            if (h / 10 >= 1)
            {
                s += string.Empty + h;
            }
            else
            {
                s += "0" + h;
            }
            // The int casts drop fractional seconds.
            int m = (int)(time / 60 % 60);
            if (m / 10 >= 1)
            {
                s += ":" + m;
            }
            else
            {
                s += ":0" + m;
            }
            int ss = (int)(time % 60);
            if (ss / 10 >= 1)
            {
                s += ":" + ss;
            }
            else
            {
                s += ":0" + ss;
            }
            return s;
        }

        public static int changeDayWeekToInt(DayOfWeek dweek)
        {
            // Monday is 1 and Sunday is 7, unlike DayOfWeek, where Sunday is 0.
            int week = 1;
            switch (dweek)
            {
                case DayOfWeek.Monday:
                    week = 1;
                    break;
                case DayOfWeek.Tuesday:
                    week = 2;
                    break;
                case DayOfWeek.Wednesday:
                    week = 3;
                    break;
                case DayOfWeek.Thursday:
                    week = 4;
                    break;
                case DayOfWeek.Friday:
                    week = 5;
                    break;
                case DayOfWeek.Saturday:
                    week = 6;
                    break;
                case DayOfWeek.Sunday:
                    week = 7;
                    break;
            }
            return week;
        }

        /**
         * 返回当前秒
         */
        public static uint GetNowSeconds()
        {
            DateTime someDate = new DateTime(1970, 1, 1);

            DateTime time = DateTime.Now;
            TimeSpan span = time - someDate;
            TimeZone zone = TimeZone.CurrentTimeZone;
            TimeSpan offset = zone.GetUtcOffset(time);
            // Subtracting the local UTC offset turns local clock time since 1970 into Unix
            // seconds; the uint cast drops fractions.
            span -= offset;
            return (uint)span.TotalSeconds;
        }

        public static DateTime SystemTime2DateTime()
        {
            DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // Appending seven zeros multiplies seconds by 10,000,000, the ticks per second.
            long lTime = long.Parse(GetNowSeconds() + "0000000");
            TimeSpan toNow = new TimeSpan(lTime); //日期时间转换为非负时间间隔对象
            // The start is 1970 shifted to local time, so the result is the current local time to
            // the whole second.
            return start.Add(toNow);
        }


        /**
		 * 服务器时间转化成日期
		 * 有毫秒
		 */
        public static DateTime GetDateTimeBySeconds(double seconds)
        {
            DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // Multiplying by TicksPerSecond keeps the fraction, so milliseconds survive.
            long lTime = (long)(seconds * TimeSpan.TicksPerSecond);
            TimeSpan toNow = new TimeSpan(lTime); //日期时间转换为非负时间间隔对象
            return start.Add(toNow);
        }

        /**
         * @desc 长整型时间转换成字符串  
         * @param seconds 秒时间
         * @return 返回 格式 "yyyy-MM-dd HH:mm:ss"
         */
        public static string LongTime2String(double seconds)
        {
            DateTime time = GetDateTimeBySeconds(seconds);
            return time.ToString("yyyy-MM-dd HH:mm:ss");
        }



        /**
         * @desc 转换时间 字符串转长整型时间 yyyy-MM-dd HH:mm:ss
         * @param time 格式 yyyy-MM-dd HH:mm:ss
         * @return 返回 长整型
         */
        public static uint String2LongTime(string format)
        {
            if (string.IsNullOrEmpty(format))
            {
                return 0;
            }
            DateTime someDate = new DateTime(1970, 1, 1);

            // Convert.ToDateTime parses with the current culture and reads the string as local
            // time; the UTC offset in force at that date is then subtracted.
            DateTime time = Convert.ToDateTime(format);
            TimeSpan span = time - someDate;
            TimeZone zone = TimeZone.CurrentTimeZone;
            TimeSpan offset = zone.GetUtcOffset(time);
            span -= offset;
            return (uint)span.TotalSeconds;
        }
    }

}
