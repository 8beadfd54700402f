/*
 * Wraps the Growthy analytics SDK behind static calls used by the rest of the game. Each wrapper
 * returns at once in the editor, so nothing reaches the SDK there. Outside the editor it forwards
 * to the SDK and then passes the same strings to the instance's debug methods. The last sequential
 * event type is stored on the instance and read back when errors are logged. A pause handler stops
 * tracking when the app leaves and starts it again on return, once LineManager.OnStarted is set. A
 * private helper posts a JSON message to a webhook through a coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Growthy;
using UnityJson;
using System.Text;

public class LRGrowthyManager : GameObjectSingleton<LRGrowthyManager> {

	#region Members
	private string appId = "YOUR_APP_ID";
	private bool useConfigKey = true;
	private string configKey = "YOUR_CONFIG_KEY";

	private Growthy.Growthy.GrowthySDKPhase phase;
	private System.Array phases = System.Enum.GetValues(typeof(Growthy.Growthy.GrowthySDKPhase)); 

	private GUIStyle comboBoxListStyle;

	//////////////////////////	
	// for test Features
	private string userId = "TEST_USER_ID";
	private string profile = "{ \"Name\": \"TestUser\", \"Type\": \"TestType\", \"MaxScore\": 1000 }";
	
	private Growthy.Growthy.UserLoginType loginType;
	private bool isOffline;
	private LRGrowthyEventType eventType;
	#endregion Members

	#region Wrapper func
	/// <summary>
	/// The phase string is matched exactly and case-sensitively. "ALPHA" and "REAL" select those
	/// phases, and any other value, including the default, keeps SANDBOX. The call goes through
	/// _inst, so the singleton instance must already exist.
	/// </summary>
	public static void Initialize(string appId = "", string configKey = "", string phase = "SANDBOX")
	{
		if (Application.isEditor) {
			return;
		}

		Growthy.Growthy.GrowthySDKPhase _phase = Growthy.Growthy.GrowthySDKPhase.SANDBOX;	// default

		if (phase.Equals("ALPHA")) {
			_phase = Growthy.Growthy.GrowthySDKPhase.ALPHA;
		}
		if (phase.Equals("REAL")) {
			_phase = Growthy.Growthy.GrowthySDKPhase.REAL;
		}

		LRGrowthyManager._inst.Initialize(appId, configKey, _phase);
	}

	public static void SetLoginUser(string userId, Growthy.Growthy.UserLoginType Type)
	{
		if (Application.isEditor) {
			return;
		}

		Growthy.Growthy.setLoginUser(userId, Type);
	}

	public static void StartGrowthy()
	{
		if (Application.isEditor) {
			return;
		}

		Growthy.Growthy.start ();
	}

	public static void StopGrowthy()
	{
		if (Application.isEditor) {
			return;
		}

		Growthy.Growthy.stop ();
	}

	/// <summary>
	/// The type is stored on the instance before the editor check, so GetGlowthyEventType reports
	/// it even in the editor, where nothing is sent.
	/// </summary>
	public static void SendTrackSequentialEvent(LRGrowthyEventType type)
	{
		if (LRGrowthyManager._inst != null) {
			LRGrowthyManager._inst.eventType = type;
		}

		if (Application.isEditor) {
			return;
		}

		string typeStr = type.ToString();
		string seqStr = "INFLOW_SEQUENTIAL";	// SESSION, DAILY
		Growthy.Growthy.trackSequentialEvent(typeStr, seqStr);
		// Unlike the SendLog overloads, this path flushes queued events right after tracking.
		Growthy.Growthy.flushAllEvents();
		LRGrowthyManager._inst.SendTrackSequentialEventLog(typeStr, seqStr);
	}

	/// <summary>
	/// Each overload serializes the record with ToString and tracks it under the event name that
	/// matches the record's type. The same pair of strings then goes to the debug method.
	/// </summary>
	public static void SendLog(LRMoneyLogData logData)
	{
		if (Application.isEditor) {
			return;
		}

		Growthy.Growthy.trackCustomEvent (logData.ToString (), LRGEventName.MONEY.ToString());
		LRGrowthyManager._inst.SendTrackCustomEventLog(logData.ToString (), LRGEventName.MONEY.ToString());
	}
	public static void SendLog(LRSocialLogData logData)
	{
		if (Application.isEditor) {
			return;
		}

		Growthy.Growthy.trackCustomEvent (logData.ToString (), LRGEventName.SOCIAL.ToString());
		LRGrowthyManager._inst.SendTrackCustomEventLog(logData.ToString (), LRGEventName.SOCIAL.ToString());
	}
	public static void SendLog(LRItemLogData logData)
	{
		if (Application.isEditor) {
			return;
		}

		Growthy.Growthy.trackCustomEvent (logData.ToString (), LRGEventName.ITEM.ToString());
		LRGrowthyManager._inst.SendTrackCustomEventLog(logData.ToString (), LRGEventName.ITEM.ToString());
	}
	public static void SendLog(LRPlayEndLogData logData)
	{
		if (Application.isEditor) {
			return;
		}

		Growthy.Growthy.trackCustomEvent (logData.ToString (), LRGEventName.PLAYEND.ToString());
		LRGrowthyManager._inst.SendTrackCustomEventLog(logData.ToString (), LRGEventName.PLAYEND.ToString());
	}
	public static void SendLog(LRAchievementLogData logData)
	{
		if (Application.isEditor) {
			return;
		}

		Growthy.Growthy.trackCustomEvent (logData.ToString (), LRGEventName.ACHIEVEMENT.ToString());
		LRGrowthyManager._inst.SendTrackCustomEventLog(logData.ToString (), LRGEventName.ACHIEVEMENT.ToString());
	}

	/// <summary>
	/// isUdpate is passed straight to the SDK's sendProfile. The debug copy uses the label
	/// "SendProfile" in place of an event name.
	/// </summary>
	public static void SendProfile(LRUserInfoLogData logData, bool isUdpate = true)
	{
		if (Application.isEditor) {
			return;
		}

		Growthy.Growthy.sendProfile (logData.ToString(), isUdpate);
		LRGrowthyManager._inst.SendTrackCustomEventLog(logData.ToString (), "SendProfile");
	}

	public static void FlushAllEvents()
	{
		if (Application.isEditor) {
			return;
		}

		Growthy.Growthy.flushAllEvents ();
	}

	// for debug
	public void SendTrackSequentialEventLog(string typeStr, string seqStr)
	{
	}

	// for debug
	public void SendTrackCustomEventLog(string eventJson, string eventName)
	{
	}

	#endregion

	#region Public func
	/// <summary>
	/// Falls back to SPLASH when no instance exists, so log handlers can call this before the
	/// manager is created.
	/// </summary>
	public static LRGrowthyEventType GetGlowthyEventType()
	{
		if (LRGrowthyManager._inst != null) {
			return LRGrowthyManager._inst.eventType;
		}

		return LRGrowthyEventType.SPLASH;
	}
	#endregion

    #region Private func

	/// <summary>
	/// Ignored until LineManager.OnStarted is true. Going to the background stops tracking only if
	/// it has started. Coming back starts it only if the SDK is initialized and not already
	/// started, so repeated pause events neither start nor stop it twice.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) 
	{
		if (!LineManager.OnStarted) {
			return;
		}

		if (pauseStatus) {
			// Background
			Debug.Log("applicationWillResignActive or onPause");
			if (Growthy.Growthy.isStarted()) {
				Growthy.Growthy.stop();
			}
		} else {
			// Foreground
			Debug.Log("applicationDidBecomeActive or onResume");
			if (Growthy.Growthy.isInitialized() && !Growthy.Growthy.isStarted()) {
				Growthy.Growthy.start();
			}
		}
	}

	/// <summary>
	/// The SDK is initialized with empty strings. When it reports success, the offline flag is
	/// cached in isOffline and written to the debug log.
	/// </summary>
	private void Initialize(string appId, string configKey, Growthy.Growthy.GrowthySDKPhase phase)
	{
		Growthy.Growthy.initialize(string.Empty, string.Empty);

		// for debug
		if (Growthy.Growthy.isInitialized()) {
			isOffline = Growthy.Growthy.getOfflineMode();

			Debug.Log ("Initialized OK (offline: " + isOffline + ")");
		}
	}

	/// <summary>
	/// Builds a JSON object with botName, botIconImage and text from the account's name, the
	/// account's image URL and the message. It posts the object through the POST coroutine. isFI
	/// set to true picks the debug hook, and false picks the release hook.
	/// </summary>
	private void SendAutoMessage(string msg, bool isFI = false)
	{
		// release
		string urlRelease = "http://hook.dooray.com/services/YOUR_SERVICE_ID/YOUR_RELEASE_HOOK_ID/YOUR_RELEASE_TOKEN";

		// FI
		string urlDebug = "http://hook.dooray.com/services/YOUR_SERVICE_ID/YOUR_DEBUG_HOOK_ID/YOUR_DEBUG_TOKEN";

		string url = isFI ? urlDebug : urlRelease;

		string platform = string.Empty;
		if(Application.platform == RuntimePlatform.Android)
		{
            platform = "aOS";
        }
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            platform = "iOS";
		}

		string user = GameInfoManager.GetAccount().name;
		string profile = GameInfoManager.GetAccount().imageUrl;

		StringBuilder sb = new StringBuilder ();
		JsonWriter writer = new JsonWriter (sb);
		writer.WriteObjectStart();

		writer.WritePropertyName("botName");
		writer.Write("Growthy-" + user);

		writer.WritePropertyName("botIconImage");
		writer.Write(profile);

		writer.WritePropertyName("text");
		writer.Write(msg);

		writer.WriteObjectEnd();

		StartCoroutine(POST(url, sb.ToString()));
	}

	private IEnumerator POST(string url, string data)
	{
		Dictionary<string, string> postHeader = new Dictionary<string, string>();
		postHeader.Add("Content-Type", "application/json");
		// The length is the UTF-8 byte count, which differs from data.Length when the text
		// contains non-ASCII characters.
		postHeader.Add("Content-Length", System.Text.Encoding.UTF8.GetByteCount(data).ToString()); // 데이터 크기 얻기

		WWW www = new WWW(url, System.Text.Encoding.UTF8.GetBytes(data), postHeader); // WWW클래스를 이용하여 POST방식으로 데이터를 보낸다.
		yield return www;

		// Errors are only logged. The request is not retried, and the caller gets no result.
		if (!string.IsNullOrEmpty(www.error)) // 에러 처리
		{
			CommonDebugLog.LogError (www.error);
		}
	}

	private string MyEscapeURL(string url)
	{
		// EscapeURL encodes spaces as '+', and the replacement turns them into percent-encoded
		// '%20'.
		return WWW.EscapeURL(url).Replace("+", "%20");
	}
	#endregion
}
