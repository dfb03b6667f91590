// Stand-in for the Umeng analytics SDK (Umeng.Analytics, Umeng.GA), which cannot be had here: it
// sends nothing, it records each call it is given in Recorded and logs it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Umeng
{
	public class Analytics
	{
		/// <summary>Every call given, in order, as "Name(arg, ...)".</summary>
		public static readonly List<string> Recorded = new List<string>();

		public static string AppKey { get; private set; }
		public static string ChannelId { get; private set; }

		public void Dispose()
		{
			Record("Dispose");
		}

		public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
		{
			AppKey = appKey;
			ChannelId = channelId;
			Record("StartWithAppKeyAndChannelId", appKey, channelId);
		}

		public static void SetLogEnabled(bool value) { Record("SetLogEnabled", value); }

		public static void Event(string eventId) { Record("Event", eventId); }
		public static void Event(string eventId, string label) { Record("Event", eventId, label); }
		public static void Event(string eventId, Dictionary<string, string> attributes) { Record("Event", eventId, attributes); }
		public static void Event(string[] keyPath, int value, string label) { Record("Event", keyPath, value, label); }
		public static void Event(string eventId, Dictionary<string, string> attributes, int value) { Record("Event", eventId, attributes, value); }

		public static void EventBegin(string eventId) { Record("EventBegin", eventId); }
		public static void EventBegin(string eventId, string label) { Record("EventBegin", eventId, label); }
		public static void EventEnd(string eventId) { Record("EventEnd", eventId); }
		public static void EventEnd(string eventId, string label) { Record("EventEnd", eventId, label); }

		public static void EventBeginWithPrimarykeyAndAttributes(string eventId, string primaryKey, Dictionary<string, string> attributes)
		{
			Record("EventBeginWithPrimarykeyAndAttributes", eventId, primaryKey, attributes);
		}

		public static void EventEndWithPrimarykey(string eventId, string primaryKey) { Record("EventEndWithPrimarykey", eventId, primaryKey); }

		public static void EventDuration(string eventId, int milliseconds) { Record("EventDuration", eventId, milliseconds); }
		public static void EventDuration(string eventId, Dictionary<string, string> attributes, int milliseconds) { Record("EventDuration", eventId, attributes, milliseconds); }
		public static void EventDuration(string eventId, string label, int milliseconds) { Record("EventDuration", eventId, label, milliseconds); }

		public static void PageBegin(string pageName) { Record("PageBegin", pageName); }
		public static void PageEnd(string pageName) { Record("PageEnd", pageName); }

		public static string GetDeviceInfo()
		{
			Record("GetDeviceInfo");
			// The stub reports only the machine name as device_id, whereas the SDK fills this JSON
			// with identifiers read from the device itself.
			return "{\"device_id\":\"" + System.Environment.MachineName + "\"}";
		}

		public static void SetLogEncryptEnabled(bool value) { Record("SetLogEncryptEnabled", value); }
		public static void SetLatency(int value) { Record("SetLatency", value); }
		public static void SetContinueSessionMillis(long milliseconds) { Record("SetContinueSessionMillis", milliseconds); }
		public static void EnableActivityDurationTrack(bool value) { Record("EnableActivityDurationTrack", value); }
		public static void SetCheckDevice(bool value) { Record("SetCheckDevice", value); }
		public static void onResume() { Record("onResume"); }
		public static void onPause() { Record("onPause"); }
		public static void onKillProcess() { Record("onKillProcess"); }
		public static void UMGameAgentInit() { Record("UMGameAgentInit"); }

		protected static void Record(string name, params object[] args)
		{
			string call = name + "(" + string.Join(", ", args.Select(Text)) + ")";
			lock (Recorded)
				Recorded.Add(call);
			Debug.Log("Umeng " + call);
		}

		static string Text(object arg)
		{
			if (arg is IDictionary)
				return "{" + string.Join(", ", ((IDictionary)arg).Keys.Cast<object>().Select(k => k + "=" + ((IDictionary)arg)[k])) + "}";
			if (arg is string[])
				return "[" + string.Join(", ", (string[])arg) + "]";
			return arg == null ? "null" : arg.ToString();
		}
	}

	public class GA : Analytics
	{
		/// <summary>Where a payment came from; scripts pass the SDK's numbers.</summary>
		public enum PaySource
		{
		}

		/// <summary>Where a bonus came from; scripts pass the SDK's numbers.</summary>
		public enum BonusSource
		{
		}

		public static void SetUserLevel(int level) { Record("SetUserLevel", level); }
		public static void StartLevel(string level) { Record("StartLevel", level); }
		public static void FinishLevel(string level) { Record("FinishLevel", level); }
		public static void FailLevel(string level) { Record("FailLevel", level); }

		public static void Pay(double cash, int source, double coin) { Record("Pay", cash, source, coin); }
		public static void Pay(double cash, PaySource source, double coin) { Record("Pay", cash, (int)source, coin); }
		public static void Pay(double cash, PaySource source, string item, int amount, double price) { Record("Pay", cash, (int)source, item, amount, price); }

		public static void Buy(string item, int amount, double price) { Record("Buy", item, amount, price); }
		public static void Use(string item, int amount, double price) { Record("Use", item, amount, price); }

		public static void Bonus(double coin, BonusSource source) { Record("Bonus", coin, (int)source); }
		public static void Bonus(string item, int amount, double price, BonusSource source) { Record("Bonus", item, amount, price, (int)source); }

		public static void ProfileSignIn(string userId) { Record("ProfileSignIn", userId); }
		public static void ProfileSignIn(string userId, string provider) { Record("ProfileSignIn", userId, provider); }
		public static void ProfileSignOff() { Record("ProfileSignOff"); }
	}
}
