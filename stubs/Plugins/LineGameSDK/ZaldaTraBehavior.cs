// Stand-in for the LINE game SDK's ZaldaTraBehavior (sign-in, notices, boards, friends, messages, billing, NELO log).
// callNative answers on a later frame, through the request's callback and, as the SDK does, through the event
// callbacks (onGameStart for login, onNoticeResult for notices, onInAppBillingResult for purchases).
// Login: member id from env LINERUSH_MID (default "u0001"), tokens issued here, and the game server, CDN and billing
// gateway addresses from env LINERUSH_GAME_SERVER (default "http://127.0.0.1:18080"). Verify succeeds only for the
// verify token issued here. Notices finish at once. Purchases always fail, unless a test sets PurchaseSucceedsForTest.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace ZaldaTra
{
	public class ZaldaTraBehavior : MonoBehaviour
	{
		public static string gGameObjectName = "ZaldaTraBehavior";

		// Only a test sets this: doInAppPurchase then answers that the purchase went through.
		public static bool PurchaseSucceedsForTest;

		// The stand-in device and store: Japanese LINE account, JPY price tiers given to the products in the order asked.
		private const string LanguageCode = "ja";
		private const string CountryCode = "JP";
		private static readonly int[] PriceTiers = { 120, 360, 600, 1200, 3000, 4800, 9800 };

		public Action<string> onGameStart;
		public Action<string> onGamePause;
		public Action<string> onGameResume;
		public Action<string> onGameRestart;
		public Action<string> onGameExit;
		public Action<string> onNoticeResult;
		public Action<string> onInAppBillingResult;
		public Action<string> reverseCallbackFromCore;

		private readonly List<KeyValuePair<int, Action>> pending = new List<KeyValuePair<int, Action>>();
		private string accessToken;
		private string verifyToken;

		public void callNative(Action<string> callback, ZaldaTraRequestDataModel model)
		{
			JObject req = string.IsNullOrEmpty(model.request) ? new JObject() : JObject.Parse(model.request);
			Debug.Log("[LINE SDK] " + model.serviceId);
			switch (model.serviceId)
			{
				case "addListener":
				case "setClientInfoToPush":
					Answer(callback, model, 0, 0, new JObject());
					break;
				case "init":
					Answer(callback, model, 10, 0, new JObject
					{
						{ "languageCode", LanguageCode },
						{ "countryCode", CountryCode },
						{ "phase", ZaldaTraPhase.SANDBOX.ToString() },
					});
					break;
				case "setUILanguage":
					Debug.Log("[LINE SDK] UI language " + (int)req["languageType"]);
					Answer(callback, model, 300, 0, new JObject());
					break;
				case "login":
				case "leadLineLogin":
					int command = model.serviceId == "login" ? 100 : 101;
					Answer(callback, model, command, 0, new JObject());
					Answer(onGameStart, model, command, 0, Login());
					break;
				case "deleteAuthInfo":
					accessToken = null;
					verifyToken = null;
					Answer(callback, model, 102, 0, new JObject());
					break;
				case "showNotice":
					Answer(callback, model, 300, 0, new JObject());
					Answer(onNoticeResult, model, 300, 23, new JObject());
					break;
				case "getAggregatedInfo":
					if ((string)req["aggregateCommandOption"] == "verify")
					{
						bool ok = verifyToken != null && (string)req["verifyToken"] == verifyToken;
						Answer(callback, model, 0, ok ? 0 : 1, ok ? new JObject() : new JObject
						{
							{ "error", new JObject { { "code", 131584 }, { "message", "verify token was not issued by this login" } } },
						});
					}
					else
						Answer(callback, model, 0, 0, new JObject { { "userList", new JArray() } });
					break;
				case "getMyFriends":
				case "getMyGameFriends":
					Answer(callback, model, 0, 0, new JObject { { "userList", new JArray() } });
					break;
				case "sendMessage":
					Debug.Log("[LINE SDK] message " + (string)req["templateId"] + " to " + (string)req["userIds"]);
					Answer(callback, model, 0, 0, new JObject());
					break;
				case "showBoard":
				case "showBoardWithTermId":
					Debug.Log("[LINE SDK] board " + (string)req["category"] + " " + (string)req["termId"] + " " + (string)req["title"]);
					Answer(callback, model, 0, 0, new JObject());
					break;
				case "getProductsInfo":
					JArray products = new JArray();
					JArray ids = (JArray)req["productIds"];
					for (int i = 0; i < ids.Count; i++)
					{
						int price = PriceTiers[Math.Min(i, PriceTiers.Length - 1)];
						products.Add(new JObject
						{
							{ "productId", (string)ids[i] },
							{ "currency", "JPY" },
							{ "displayPrice", "¥" + price },
							{ "price", price },
						});
					}
					Answer(callback, model, 400, 0, products);
					break;
				case "doInAppPurchase":
					Debug.Log("[LINE SDK] purchase " + (string)req["productId"] + " order " + (string)req["reservationOrderId"]
						+ (PurchaseSucceedsForTest ? ": paid (test)" : ": failed"));
					JObject result = PurchaseSucceedsForTest
						? new JObject { { "productId", req["productId"] }, { "orderId", req["reservationOrderId"] } }
						: new JObject { { "code", "301" }, { "msg", "purchase failed: no store in this build" } };
					int status = PurchaseSucceedsForTest ? 0 : 1;
					Answer(callback, model, 400, status, result);
					Answer(onInAppBillingResult, model, 400, status, result);
					break;
				case "sendNeloLogWithLogLevel":
					Debug.Log(string.Format("[NELO] level {0} code {1} {2} ({3}, {4})", (int)req["logLevel"], (long)req["errorCode"],
						(string)req["message"], (string)req["stabilityValue"], (string)req["location"]));
					Answer(callback, model, 0, 0, new JObject());
					break;
				default:
					Answer(callback, model, 0, 1, new JObject { { "code", "131089" }, { "msg", "unknown service " + model.serviceId } });
					break;
			}
		}

		// A LINE-authenticated login: new tokens, the member's profile and the server addresses.
		private JObject Login()
		{
			string mid = Environment.GetEnvironmentVariable("LINERUSH_MID");
			string server = Environment.GetEnvironmentVariable("LINERUSH_GAME_SERVER");
			if (string.IsNullOrEmpty(mid))
				mid = "u0001";
			// the token says whose it is, so that the game's server stand-in can tell the members apart
			accessToken = mid + "." + Guid.NewGuid().ToString("N");
			verifyToken = Guid.NewGuid().ToString("N");
			if (string.IsNullOrEmpty(server))
				server = "http://127.0.0.1:18080";
			return new JObject
			{
				{ "accessToken", accessToken },
				{ "verifyToken", verifyToken },
				{ "authType", true },
				{ "appInfo", new JObject { { "marketAppLink", "market://details?id=com.example.runner" } } },
				{ "serverAddress", new JObject
					{
						{ "GAMESERVER_ADDRESS", server },
						{ "CDNSERVER_ADDRESS", server },
						{ "GUESTAUTHSERVER_ADDRESS", server },
					}
				},
				{ "profile", new JObject { { "mid", mid } } },
			};
		}

		private void Answer(Action<string> target, ZaldaTraRequestDataModel model, int command, int status, JToken rstMsg)
		{
			string json = new JObject
			{
				{ "status", status },
				{ "command", command },
				{ "transactionId", model.transactionId },
				{ "serviceId", model.serviceId },
				{ "RstMsg", rstMsg },
				{ "isCache", false },
			}.ToString(Formatting.None);
			pending.Add(new KeyValuePair<int, Action>(Time.frameCount, () =>
			{
				if (target != null)
					target(json);
			}));
		}

		// Answers go out on the frame after the request, in order.
		void Update()
		{
			int now = Time.frameCount;
			List<KeyValuePair<int, Action>> due = pending.FindAll(p => p.Key < now);
			pending.RemoveAll(p => p.Key < now);
			foreach (KeyValuePair<int, Action> p in due)
				p.Value();
		}
	}
}
