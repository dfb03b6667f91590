// Stand-in for the MangoSdk sign-in and billing SDK (Valnerel.MangoSdk), which cannot be had here.
// Like the real SDK it answers each call on a later frame by SendMessage(callbackMethod, json) to
// the named GameObject. Pay always answers unpaid: only a test's own PayNextPaid() makes the next
// payment answer paid.
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace Valnerel.MangoSdk
{
	public class MangoSdk
	{
		/// <summary>Result codes of the answers; user answers use 0 login, 1 failed, 2 logout.</summary>
		public const int SUCCEED = 0;
		public const int FAILED = 1;
		public const int LOGOUT = 2;
		public const int CHANNEL_EXIT = 3;
		public const int GAME_EXIT = 4;

		const string PACKAGE_ID = "mango-package";
		const int APP_ID = 1;
		const int CHANNEL_ID = 1;
		const string USER_ID = "mango-user";

		static string userObject;
		static string userMethod;
		static bool nextPayPaid;
		static readonly Dictionary<string, string> tokens = new Dictionary<string, string>();

		public static void SetUserCallback(string gameObjectName, string callbackMethod)
		{
			userObject = gameObjectName;
			userMethod = callbackMethod;
		}

		/// <summary>Starts the SDK afresh: no user callback and no paid answer set yet.</summary>
		public static void Init(string gameObjectName, string callbackMethod)
		{
			userObject = null;
			userMethod = null;
			nextPayPaid = false;
			Answer(gameObjectName, callbackMethod, Result(SUCCEED, "init succeeded", null));
		}

		/// <summary>Signs the user in with a new token and answers through the user callback.</summary>
		public static void Login(string customData)
		{
			string token = Guid.NewGuid().ToString("N");
			lock (tokens)
				tokens[token] = USER_ID;
			JsonData data = new JsonData();
			data["packageId"] = PACKAGE_ID;
			data["appId"] = APP_ID;
			data["token"] = token;
			data["userId"] = USER_ID;
			data["userName"] = USER_ID;
			data["customData"] = customData ?? "";
			data["exInfo"] = "";
			data["isGameReleased"] = 0;
			data["channelId"] = CHANNEL_ID;
			AnswerUser(Result(SUCCEED, "login succeeded", data));
		}

		public static void Logout(string customData)
		{
			JsonData data = new JsonData();
			data["customData"] = customData ?? "";
			AnswerUser(Result(LOGOUT, "logout", data));
		}

		public static void Pay(string gameObjectName, string callbackMethod, PayParams payParams)
		{
			bool paid = nextPayPaid;
			nextPayPaid = false;
			Debug.Log("MangoSdk.Pay " + (payParams == null ? "null" : payParams.ToJson()) + (paid ? ": paid" : ": not paid"));
			Answer(gameObjectName, callbackMethod, paid ? Result(SUCCEED, "paid", null) : Result(FAILED, "not paid", null));
		}

		/// <summary>
		/// For a test's own use only: the next Pay answers paid. Nothing else makes a payment succeed.
		/// </summary>
		public static void PayNextPaid()
		{
			nextPayPaid = true;
		}

		public static void SubmitData(MangoGameData data)
		{
			Debug.Log("MangoSdk.SubmitData " + (data == null ? "null" : data.ToJson()));
		}

		/// <summary>No channel exit dialog here: the game is told to show its own.</summary>
		public static void Exit(string gameObjectName, string callbackMethod)
		{
			Answer(gameObjectName, callbackMethod, Result(GAME_EXIT, "game exit", null));
		}

		public static void ReleaseResource()
		{
			Debug.Log("MangoSdk.ReleaseResource");
		}

		/// <summary>Answers with the code as a plain integer string: 2, no update.</summary>
		public static void QueryUpdate(string gameObjectName, string callbackMethod, bool showDialog)
		{
			Answer(gameObjectName, callbackMethod, "2");
		}

		public static void DownloadFullRes()
		{
			Debug.Log("MangoSdk.DownloadFullRes");
		}

		/// <summary>Whether this SDK issued the token to the user (what the login check asks).</summary>
		internal static bool Issued(string token, string userId)
		{
			string owner;
			lock (tokens)
				return token != null && tokens.TryGetValue(token, out owner) && owner == userId;
		}

		static string Result(int code, string message, JsonData data)
		{
			JsonData result = new JsonData();
			result["code"] = code;
			result["message"] = message;
			if (data != null)
				result["data"] = data;
			return result.ToJson();
		}

		static void AnswerUser(string message)
		{
			if (userMethod == null)
				Debug.LogWarning("MangoSdk: no user callback set (Init has not succeeded)");
			else
				Answer(userObject, userMethod, message);
		}

		static void Answer(string gameObjectName, string callbackMethod, string message)
		{
			PlayerLoop.Post(delegate
			{
				GameObject go = GameObject.Find(gameObjectName);
				if (go != null)
					go.SendMessage(callbackMethod, message);
				else
					Debug.LogWarning("MangoSdk: no GameObject " + gameObjectName + " for " + callbackMethod);
			});
		}
	}

	/// <summary>An order handed to Pay.</summary>
	public class PayParams
	{
		public string OrderId { get; set; }
		public int GoodsId { get; set; }
		public string GoodsName { get; set; }
		public string GoodsDes { get; set; }
		public int TotalPrice { get; set; }
		public int Amount { get; set; }
		public string Currency { get; set; }
		public string UserId { get; set; }
		public string NotifyUrl { get; set; }
		public string CustomData { get; set; }

		public string ToJson()
		{
			return JsonMapper.ToJson(this);
		}
	}

	/// <summary>The role data handed to SubmitData.</summary>
	public class MangoGameData
	{
		public int Type { get; set; }
		public string RoleId { get; set; }
		public string RoleName { get; set; }
		public int RoleLevel { get; set; }
		public int ZoneId { get; set; }
		public string ZoneName { get; set; }
		public int Balance { get; set; }
		public int VipLevel { get; set; }
		public string PartyName { get; set; }
		public long RoleCreateTime { get; set; }
		public long RoleLevelChangeTime { get; set; }

		public string ToJson()
		{
			return JsonMapper.ToJson(this);
		}
	}
}
