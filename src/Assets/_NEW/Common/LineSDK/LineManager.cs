/*
 * Drives a native SDK through a child ZaldaTraBehavior component. Each request is a
 * ZaldaTraRequestDataModel holding a service id, a random transaction id and a JSON body, sent
 * with callNative; each reply string is parsed by GetResponseModel. Startup runs as a chain:
 * StartConnect creates the bridge and registers listeners, the addListener reply triggers init,
 * and the init reply stores language, country and phase and initializes LRGrowthyManager. A login
 * reply arrives through onGameStart, which stores tokens and server URLs and then opens the
 * notice. Closing that notice in onNoticeResult raises the LineLoginResult success event, and
 * per-operation callbacks wait in fields until their reply comes.
 */
#define COMMON_DEBUG_LOG

using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityJson;
using ZaldaTra;

/// <summary>
/// The static members forward to the singleton instance. Every private request method uses random,
/// and most also use zaldaTraBehavior. Both are created in Ready, so StartConnect must run before
/// any other request is made.
/// </summary>
public class LineManager : GameObjectSingleton<LineManager>
{
    /// <summary>
    /// Set to true only in onGameStart, after a successful reply with command 100. Reset is the
    /// only place that clears it.
    /// </summary>
    public static bool OnStarted = false;
    
    /// <summary>
    /// Created in Ready. Each transaction id is the decimal string of Next(0, 100000000), a value
    /// from 0 to 99999999 with no padding; a draw of 4213 becomes "4213".
    /// </summary>
    private System.Random random;
    /// <summary>
    /// Child component created in Ready. Every native request goes through its callNative, and the
    /// listener delegates are assigned on it in AddListener.
    /// </summary>
    private ZaldaTraBehavior zaldaTraBehavior;
    /// <summary>
    /// verifyToken and accessToken are filled from the login reply in onGameStart. Verify sends
    /// verifyToken, and onNoticeResult passes both tokens in the LineLoginResult success event.
    /// countryCode and phase come from the init reply.
    /// </summary>
    public string verifyToken;
    public string accessToken;
    public string countryCode;
    public string phase;

    /// <summary>
    /// These stay empty until onGameStart handles a successful login reply. CDN_SERVER_URL is also
    /// handed to AssetBundleManager at that point.
    /// </summary>
    public static string GAME_SERVER_URL   = string.Empty;
    public static string CDN_SERVER_URL    = string.Empty;
    public static string BILLING_GW_SERVER_URL = string.Empty;
    public static string MARKET_URL        = string.Empty;

    /// <summary>
    /// Sent as appId and configKey in the init request and passed to LRGrowthyManager.Initialize.
    /// MakeJsonString prints configKey as "***" in its log.
    /// </summary>
    private static string APP_ID      = "YOUR_APP_ID";
    private static string CONFIG_KEY  = "YOUR_CONFIG_KEY";

    /// <summary>
    /// Sent as connectionTimeout in the init request.
    /// </summary>
    public static int CONNECTION_TIME_OUT = 10000;
    public static string GCM_PROJECT_NUMBER = "YOUR_GCM_PROJECT_NUMBER";

    /// <summary>
    /// languageCode comes from the init reply. mid comes from the login profile and is empty when
    /// the reply has no profile. Both go into the LineLoginResult success event.
    /// </summary>
    private string languageCode;
    private string mid;

    /// <summary>
    /// OnResult carries only a success flag. OnCallback receives the raw native status, where 0 is
    /// success.
    /// </summary>
    public delegate void OnResult(bool success);
    public delegate void OnCallback(int code);
    public delegate void OnProductInfoCallback(List<LGProductInfo> infoList);

    /// <summary>
    /// Each field holds the caller's callback for one in-flight operation. A new call overwrites
    /// it, so an earlier pending callback for the same operation is never invoked. Several handlers
    /// null the field after firing, so a later reply does not report a second time.
    /// </summary>
    private OnResult readyResult;
    private OnResult setLanguageResult;
    private OnResult showNoticsResult;
    private OnResult doInAppPuchaseResult;
    private OnResult verifyResult;
    private OnResult readLineLoginResult;

    #region PUBLIC INTERFACE

    /// <summary>
    /// Ready must come first, because AddListener dereferences the zaldaTraBehavior that Ready
    /// creates. result fires only from InitCallback, and only if the addListener reply succeeded.
    /// </summary>
    public static void StartConnect(OnResult result = null)
    {
        GameObjectSingleton<LineManager>._inst.Ready(result);
        GameObjectSingleton<LineManager>._inst.AddListener();
    }

    /// <summary>
    /// The language is read from MUPreference inside SetLANLanguage, not passed in.
    /// </summary>
    public static void SetLanguage(OnResult result = null)
    {
        GameObjectSingleton<LineManager>._inst.SetLANLanguage(result);
    }
    /// <summary>
    /// No callback is given here; the outcome arrives through the onGameStart, onGameRestart or
    /// onGameExit listeners.
    /// </summary>
    public static void LineLogin()
    {
        GameObjectSingleton<LineManager>._inst.Login();
    }

    /// <summary>
    /// result gets true when onGameStart sees command 101. It gets false when onGameRestart handles
    /// status 10, or code 131200 under status 1.
    /// </summary>
    public static void GuestToLineLogin(OnResult result = null)
    {
        GameObjectSingleton<LineManager>._inst.LeadLineLogin(result);
    }

    /// <summary>
    /// callback receives the native reply status through Callback, on success and on failure alike.
    /// </summary>
    public static void SendLineMessage(List<string> ids,  LGMessageType type, OnCallback callback)
    {
        GameObjectSingleton<LineManager>._inst.SendMessage(ids, type, callback);           
    }

    public static void ShowLineNotics(OnResult result = null)
    {
        GameObjectSingleton<LineManager>._inst.ShowNotics(result);
    }

    public static void ShowLineBoard(LGBoardCategory category)
    {
        GameObjectSingleton<LineManager>._inst.ShowBoard(category);
    }
    public static void ShowLineBoardWithTermId(LGBoardWithTermIds id)
    {
        GameObjectSingleton<LineManager>._inst.ShowBoardWithTermsId(id);
    }

    /// <summary>
    /// callback receives a list that is empty when the native reply fails.
    /// </summary>
    public static void GetRubyProductInfo(List<string> ids, OnProductInfoCallback callback)
    {
        GameObjectSingleton<LineManager>._inst.GetProductInfo(ids, callback);
    }

    public static void SendNeloLog(LGNeloLogLevel logLevel, long errorCode, string message, string stability, string location)
    {
        GameObjectSingleton<LineManager>._inst.NeloLog(logLevel, errorCode, message, stability, location);
    }
    /// <summary>
    /// This overload sends the enum member name as the stability value; LRGrowthyEventType.SDK_INIT
    /// is sent as "SDK_INIT".
    /// </summary>
    public static void SendNeloLog(LGNeloLogLevel logLevel, long errorCode, string message, LRGrowthyEventType stability, string location)
    {
        GameObjectSingleton<LineManager>._inst.NeloLog(logLevel, errorCode, message, stability.ToString(), location);
    }

    /// <summary>
    /// The outcome comes through onInAppBillingResult, not through the direct reply to the purchase
    /// request.
    /// </summary>
    public static void DoInAppPurchase(LGProductInfo info, string orderId, OnResult result)
    {
        GameObjectSingleton<LineManager>._inst.InAppPurcahse(info, orderId, result);
    }

    /// <summary>
    /// The outcome is reported by VerifyCallback or reverseCallbackFromCore, whichever handles the
    /// reply first. Both clear verifyResult after calling it.
    /// </summary>
    public static void PostVerify(OnResult result)
    {
        GameObjectSingleton<LineManager>._inst.Verify(result);
    }

    /// <summary>
    /// These read the instance fields directly and return null until the init or login replies have
    /// filled them.
    /// </summary>
    public static string VerifyToken
    {
        get { return GameObjectSingleton<LineManager>._inst.verifyToken; }
    }

    public static string AccessToken
    {
        get { return GameObjectSingleton<LineManager>._inst.accessToken; }
    }

    public static string CountryCode
    {
        get { return GameObjectSingleton<LineManager>._inst.countryCode; }
    }

    /// <summary>
    /// Only the flag is cleared; tokens, URLs and the pending callbacks keep their values.
    /// </summary>
    public static void Reset() { OnStarted = false; }

    #endregion

    #region PRIVATE METHOD

    // 라인 초기 설정 함수
    private void Ready(OnResult result = null)
    {
        // result is stored for InitCallback, which is the only place that invokes readyResult.
        // Each call creates another bridge GameObject, parented under this singleton's transform.
        CommonDebugLog.Log("#################### Start Ready ####################");
        readyResult = result;

        random = new System.Random();
        GameObject obj = new GameObject(ZaldaTraBehavior.gGameObjectName);
        zaldaTraBehavior = obj.AddComponent<ZaldaTraBehavior>();
        zaldaTraBehavior.transform.parent = this.transform;   
    }

    private void AddListener()
    {
        CommonDebugLog.Log("#################### Start AddListener ####################");
        // The lambdas route native events to the instance handlers below. They are assigned before
        // the addListener request is sent.
        zaldaTraBehavior.onGameStart = (string obj) => { onGameStart(obj); };
        zaldaTraBehavior.onGamePause = (string obj) => { onGamePause(obj); };
        zaldaTraBehavior.onGameResume = (string obj) => { onGameResume(obj); };
        zaldaTraBehavior.onGameRestart = (string obj) => { onGameRestart(obj); };
        zaldaTraBehavior.onGameExit = (string obj) => { onGameExit(obj); };           
        zaldaTraBehavior.onNoticeResult = (string obj) => { onNoticeResult(obj); };
        zaldaTraBehavior.onInAppBillingResult = (string obj) => { onInAppBillingResult(obj); };
        zaldaTraBehavior.reverseCallbackFromCore = (string obj) => { reverseCallbackFromCore(obj); };

        ZaldaTraRequestDataModel requestModel = GetDataModel("addListener");
        // A successful reply continues the startup chain in AddListenerCallback.
        zaldaTraBehavior.callNative(aParam => AddListenerCallback(aParam), requestModel);
    }

    private void AddListenerCallback(string aParam)
    {
        CommonDebugLog.Log("#################### AddListenerCallback ####################");
        ZaldaTraResponseModel responseModel = GetResponseModel(aParam);
        // On failure readyResult is not called; the failure is reported only as a LineLoginResult
        // event carrying the native status.
        if (responseModel.status == 0)
        {
            CommonDebugLog.Log("#################### Success!! AddListener ####################");
            Init();
        }
        else
        {
            CommonDebugLog.Log("#################### Error on AddListener : " + responseModel.status + " ####################");
            UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.LineLoginResult, 
                responseModel.status, "Error AddListener");
        }
    }

    private void Init()
    {
        CommonDebugLog.Log("#################### Start Init ####################");
        // These four keys form the init body. MakeJsonString turns them into one JSON object.
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("appId", APP_ID);
        param.Add("configKey", CONFIG_KEY);
        param.Add("connectionTimeout", CONNECTION_TIME_OUT);
        param.Add("gcmProjectNumber", GCM_PROJECT_NUMBER);

        ZaldaTraRequestDataModel requestModel = GetDataModel("init", MakeJsonString(param));
        zaldaTraBehavior.callNative(aParam => InitCallback(aParam), requestModel);
    }

    private void InitCallback(string aParam)
    {
        CommonDebugLog.Log("#################### InitCallback " + aParam + "####################");
        ZaldaTraResponseModel responseModel = GetResponseModel(aParam);
        if (responseModel.status == 0)
        {
            CommonDebugLog.Log("#################### Success!! InitCallback ####################");
            // The RstMsg fields are read before LRGrowthyManager is initialized with phase, so
            // SDK_INIT is tracked only after initialization.
            languageCode = (string)responseModel.RstMsg["languageCode"];
            countryCode = (string)responseModel.RstMsg["countryCode"];
            phase = (string)responseModel.RstMsg["phase"];

            LRGrowthyManager.Initialize(APP_ID, CONFIG_KEY, phase);
            LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.SDK_INIT);

            if (readyResult != null)
            {
                readyResult(true);
            }
        }
        else
        {
            // readyResult(false) runs first, then the UI event is raised with a fixed code of 1
            // rather than the native status.
            CommonDebugLog.Log("#################### Error on Init : " + responseModel.status + " ####################");
            if (readyResult != null)
            {
                readyResult(false);
            }

            UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.LineLoginResult, 
                        1, "Error Init");
        }


    }

    /// <summary>
    /// No request body is set. The reply is only logged by Callback. onGameStart calls this after a
    /// login succeeds.
    /// </summary>
    private void SetClientInfoToPush()
    {
        string tID = random.Next(0, 100000000).ToString();
        ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
        requestModel.serviceId = "setClientInfoToPush";
        requestModel.transactionId = tID;

        zaldaTraBehavior.callNative(aParam => Callback(aParam), requestModel);
    }

    private void SetLANLanguage(OnResult result = null)
    {
        setLanguageResult = result;
        // ENGLISH stays the choice for any language the switch does not list. The body is
        // {"languageType":N}, where N is the integer value of the chosen enum member.
        ZaldaTraUILanguage type = ZaldaTraUILanguage.ENGLISH;
        switch (MUPreference.GetLanguage())
        {
            case LRLanguageCode.EN: type = ZaldaTraUILanguage.ENGLISH; break;
            case LRLanguageCode.JA: type = ZaldaTraUILanguage.JAPANESE; break;
            case LRLanguageCode.KO: type = ZaldaTraUILanguage.KOREAN; break;
            case LRLanguageCode.TH: type = ZaldaTraUILanguage.THAI; break;
            case LRLanguageCode.ZH: type = ZaldaTraUILanguage.CHINESE_TRADITIONAL; break;
        }

        StringBuilder requestStr = new StringBuilder();
        JsonWriter jw2 = new JsonWriter(requestStr);
        jw2.WriteObjectStart();
        jw2.WritePropertyName("languageType");
        jw2.Write((int)type);
        jw2.WriteObjectEnd();

        ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
        requestModel.serviceId = "setUILanguage";
        requestModel.transactionId = random.Next(0, 100000000).ToString();
        requestModel.request = requestStr.ToString();
        zaldaTraBehavior.callNative(aParam => SetLangaugeCallback(aParam), requestModel);
    }

    private void SetLangaugeCallback(string aParam)
    {
        CommonDebugLog.Log("#################### SetLangaugeCallback ####################");
        // Both branches report to setLanguageResult. A failure also raises the LineLoginResult
        // event carrying the native status.
        ZaldaTraResponseModel responseModel = GetResponseModel(aParam);
        if (responseModel.status == 0)
        {
            CommonDebugLog.Log("#################### Success!! SetLangauge ####################");
            if (setLanguageResult != null)
            {
                setLanguageResult(true);
            }
        }
        else
        {
            CommonDebugLog.Log("#################### Error on SetLangauge : " + responseModel.status + " ####################");
            if (setLanguageResult != null)
            {
                setLanguageResult(false);
            }

            UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.LineLoginResult,
                responseModel.status, "Error SetLangauge");
        }
    }

    private void Verify(OnResult result)
    {
        CommonDebugLog.Log("#################### Verify ####################");
        verifyResult = result;

        // The same id is used as txid in the body and as transactionId on the request model.
        string tID = random.Next(0, 100000000).ToString();

        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("txid", tID);
        param.Add("start", 1);
        param.Add("display", 50);
        param.Add("factor", 1);
        param.Add("contentId", "@all");
        param.Add("aggregateCommandOption", "verify");
        // A null or empty token is sent as "" so the verifyToken key is present either way.
        if (string.IsNullOrEmpty(verifyToken))
            param.Add("verifyToken", string.Empty);
        else
            param.Add("verifyToken", verifyToken);
        
        ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
        requestModel.serviceId = "getAggregatedInfo";
        requestModel.transactionId = tID;
        requestModel.request = MakeJsonString(param);
        zaldaTraBehavior.callNative(aParam => VerifyCallback(aParam), requestModel);
    }

    private void VerifyCallback(string aParam)
    {
        CommonDebugLog.Log("#################### VerifyCallback ####################");
        ZaldaTraResponseModel responseModel = GetResponseModel(aParam);
        
        // Success is judged by RstMsg.error, not by status. A missing error node or an error code
        // of 0 counts as success; an error code of 5 gives false. Nulling verifyResult afterwards
        // stops reverseCallbackFromCore from reporting the same verify again.
        JSONNode error = responseModel.RstMsg["error"];
        if (error != null && error["code"].AsInt != 0)
        {
            CommonDebugLog.Log("#################### Error on Verify : " + responseModel.status + " ####################");

            if (verifyResult != null)
            {
                verifyResult(false);
                verifyResult = null;
            }
        }
        else
        {
            CommonDebugLog.Log("#################### Success!! Verify ####################");
            if (verifyResult != null)
            {
                verifyResult(true);
                verifyResult = null;
            }
        }
    }

    private void Login()
    {
        CommonDebugLog.Log("#################### Start Login ####################");

        // SDK_LOGIN_S is tracked before the request. The matching SDK_LOGIN_E is tracked in
        // onGameStart once the login reply succeeds.
        LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.SDK_LOGIN_S);
        ZaldaTraRequestDataModel requestModel = GetDataModel("login");
        zaldaTraBehavior.callNative(aParam => Callback(aParam), requestModel);
    }

    private void LeadLineLogin(OnResult result = null)
    {
        // The stored callback is consumed by onGameStart (command 101) or by onGameRestart on
        // failure. The direct reply only goes to Callback.
        readLineLoginResult = result;

        ZaldaTraRequestDataModel requestModel = GetDataModel("leadLineLogin");
        zaldaTraBehavior.callNative(aParam => Callback(aParam), requestModel);
    }

    private void DeleteAuthInfo(bool isGuest)
    {
        StringBuilder param = new StringBuilder();
        JsonWriter jw = new JsonWriter(param);
        jw.WriteObjectStart();
        jw.WritePropertyName("isLine");
        jw.Write(!isGuest);
        jw.WriteObjectEnd();

        ZaldaTraRequestDataModel requestModel = GetDataModel("deleteAuthInfo", param.ToString());
        zaldaTraBehavior.callNative(aParam => Callback(aParam), requestModel);
    }

    private void SendMessage(List<string> ids, LGMessageType type, OnCallback callback)
    {
        // The id list is serialized into JSON text. userIds, msg, subMsg, altMsg and linkMsg
        // therefore go into the body as strings that contain JSON, not as nested objects.
        JSONArray arr = new JSONArray();
        foreach (var id in ids)
        {
            arr.Add(id);
        }
        
        Dictionary<string, object> dicMsg = new Dictionary<string, object>();
        // GameInfoManager.GetAccount() must return an account here, since its name is read without
        // a check.
        dicMsg.Add("name", GameInfoManager.GetAccount().name);
        Dictionary<string, object> dicSubMsg = new Dictionary<string, object>();
        dicSubMsg.Add("subtext", "subTTest");
        Dictionary<string, object> dicAlt = new Dictionary<string, object>();
        dicAlt.Add("alttext", "altTTest");
        Dictionary<string, object> dicLinkMsg = new Dictionary<string, object>();
        dicLinkMsg.Add("lt_p", "NOW!");

        // templateId is the message type name, plus "_" and the lowercase language code for any
        // language other than JA. Korean gives "<type>_ko", while Japanese gives just "<type>".
        string temp = string.Empty;
        if (MUPreference.GetLanguage() != LRLanguageCode.JA)
        {
            temp = "_" + MUPreference.GetLanguage().ToString().ToLower();
        }

        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("userIds", arr.ToString());
        param.Add("templateId", type.ToString() + temp);
        param.Add("msg", MakeJsonString(dicMsg));
        param.Add("subMsg", MakeJsonString(dicSubMsg));
        param.Add("altMsg", MakeJsonString(dicAlt));
        param.Add("linkMsg", MakeJsonString(dicLinkMsg));

        ZaldaTraRequestDataModel requestModel = GetDataModel("sendMessage", MakeJsonString(param));
        zaldaTraBehavior.callNative((aParam) => Callback(aParam, callback), requestModel);
    }
    
    private void GetProductInfo(List<string> ids, OnProductInfoCallback callback)
    {
        ZaldaTraPurchaseProductsModel productsModel = new ZaldaTraPurchaseProductsModel();
        // The ids are copied into an ArrayList so productsModel.ToJson can serialize them; each id
        // is logged.
        productsModel.productIds = new ArrayList(ids);

        CommonDebugLog.Log("---------- productsModel.productIds ----------");
        foreach (object id in productsModel.productIds)
        {
            CommonDebugLog.Log(id.ToString());
        }


        ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
        requestModel.serviceId = "getProductsInfo";
        requestModel.transactionId = random.Next(0, 100000000).ToString();
        requestModel.request = productsModel.ToJson();
        zaldaTraBehavior.callNative((aParam) => GetProductCallback(aParam, callback, ids), requestModel);
    }

    private void GetProductCallback(string aParam, OnProductInfoCallback callback = null, List<string> ids = null)
    {
        CommonDebugLog.Log("#################### GetProductCallback! :" + aParam + " ####################");
        ZaldaTraResponseModel responseModel = GetResponseModel(aParam);

        // The list starts empty, so a failed reply hands the callback an empty list rather than
        // null.
        List<LGProductInfo> list = new List<LGProductInfo>();
        if (responseModel.status == 0)
        {
            CommonDebugLog.Log("Success!! serviceId:" + responseModel.serviceId);
            CommonDebugLog.Log("responseModel.RstMsg :" + responseModel.RstMsg.ToString());
            // RstMsg is read as an array. Each element supplies productId, currency and
            // displayPrice as strings and price as a double.
            JSONArray arr = responseModel.RstMsg.AsArray;

            for (int i = 0 ; i < arr.Count ; ++ i)
            {
                LGProductInfo info = new LGProductInfo();
                info.productId    = (string)arr[i]["productId"];
                info.currency     = (string)arr[i]["currency"];
                info.displayPrice = (string)arr[i]["displayPrice"];
                info.price        = (double)arr[i]["price"].AsDouble;
                list.Add(info);
            }
            
        }
        else
        {
            CommonDebugLog.LogError("Fail!! serviceId:" + responseModel.serviceId + " status:" + responseModel.status);
        }

        if (callback != null)
        {
            callback(list);
        }
    }
    
    private void InAppPurcahse(LGProductInfo info, string orderId, OnResult result)
    {
        doInAppPuchaseResult = result;
        
        // The id gets a "inAppBill" prefix, so a draw of 4213 gives "inAppBill4213". It is used as
        // both txid and transactionId.
        string tID = "inAppBill" + random.Next(0, 100000000).ToString();
        
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("txid", tID); // TransactionId
        param.Add("productId", info.productId); // 구매하기를 원하는 상품 ID
        param.Add("cpId", "YOUR_CP_ID"); // 퍼블리셔의 고유 ID
        param.Add("currency", info.currency); // 통화 정보(ISO 4217 currency codes)
        param.Add("price", info.price.ToString());
        param.Add("reservationOrderId", orderId); // 구매 예약 시 발급한 구매 예약 ID, 구매 예약 ID를 넘기면 인앱결제에서 구매 예약정보 시 설정했던 가격 및 통화를
        param.Add("reservationStatus", 0); // 구매 예약 상태
        // isVirtualPurchase is true only when phase equals the name of ZaldaTraPhase.SANDBOX.
        // phase is set only after a successful init reply.
        param.Add("isVirtualPurchase", phase.Equals(ZaldaTraPhase.SANDBOX.ToString()));

        ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
        requestModel.serviceId = "doInAppPurchase";
        requestModel.transactionId = tID;
        requestModel.request = MakeJsonString(param);

        // The direct reply is only logged; doInAppPuchaseResult is answered in
        // onInAppBillingResult.
        zaldaTraBehavior.callNative((aParam) => Callback(aParam), requestModel);
    }
    
    private void ShowNotics(OnResult result = null)
    {
        // Passing no result stores null. onNoticeResult then takes its branch that raises the
        // LineLoginResult event instead of calling a callback.
        showNoticsResult = result;

        CommonDebugLog.Log("ShowNotics");
        StringBuilder requestStr = new StringBuilder();
        JsonWriter jw2 = new JsonWriter(requestStr);
        jw2.WriteObjectStart();
        jw2.WritePropertyName("requestToServer");
        jw2.Write(true);
        jw2.WriteObjectEnd();

        ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
        requestModel.serviceId = "showNotice";
        requestModel.transactionId = random.Next(0, 100000000).ToString();
        requestModel.request = requestStr.ToString();
        zaldaTraBehavior.callNative(aParam => Callback(aParam), requestModel);
    }
    
    private void ShowBoard(LGBoardCategory category)
    {
        // The body sends the category name with an empty termId and title.
        string tID = random.Next(0, 100000000).ToString();

        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("category", category.ToString());
        param.Add("termId", "");
        param.Add("title", "");

        ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
        requestModel.serviceId = "showBoard";
        requestModel.transactionId = tID;
        requestModel.request = MakeJsonString(param);
        zaldaTraBehavior.callNative(aParam => Callback(aParam), requestModel);
    }

    private void ShowBoardWithTermsId(LGBoardWithTermIds id)
    {
        string tID = random.Next(0, 100000000).ToString();

        Dictionary<string, object> param = new Dictionary<string, object>();
        // The category is fixed to "terms" and termId is the enum member name.
        param.Add("category", "terms");
        param.Add("termId", id.ToString());
        // LGAPP_ebiz_rules gets the first fixed title; every other id gets the second.
        param.Add("title", id == LGBoardWithTermIds.LGAPP_ebiz_rules ? "特定商取引法の表示" : "資金決済法に基づく表示");

        ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
        requestModel.serviceId = "showBoardWithTermId";
        requestModel.transactionId = tID;
        requestModel.request = MakeJsonString(param);
        zaldaTraBehavior.callNative(aParam => Callback(aParam), requestModel);
    }

    private void DeleteAuthInfo()
    {
        StringBuilder param = new StringBuilder();
        JsonWriter jw = new JsonWriter(param);
        jw.WriteObjectStart();
        jw.WritePropertyName("isLine");
        jw.Write(!GameInfoManager.IsGuestLogin);
        jw.WriteObjectEnd();

        ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
        requestModel.serviceId = "deleteAuthInfo";
        requestModel.transactionId = random.Next(0, 100000000).ToString();
        requestModel.request = param.ToString();
        zaldaTraBehavior.callNative(aParam => Callback(aParam), requestModel);
    }
    
    /// <summary>
    /// request stays unset when requestStr is null, as it is for the addListener, login and
    /// leadLineLogin requests.
    /// </summary>
    private ZaldaTraRequestDataModel GetDataModel(string serviceName, string requestStr = null)
    {
        string tID = random.Next(0, 100000000).ToString();
        ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
        requestModel.serviceId = serviceName;
        requestModel.transactionId = tID;
        if (requestStr != null)
        {
            requestModel.request = requestStr;
        }
        return requestModel;
    }

    /// <summary>
    /// Each dictionary pair becomes one property, written in the dictionary's enumeration order.
    /// Only configKey and verifyToken are masked as "***" in the log; every other value is logged
    /// as is.
    /// </summary>
    private string MakeJsonString(Dictionary<string, object> param)
    {
        StringBuilder str = new StringBuilder();
        JsonWriter jw = new JsonWriter(str);
        jw.WriteObjectStart();
        foreach (KeyValuePair<string, object> p in param)
        {
            object logValue = (p.Key == "configKey" || p.Key == "verifyToken") ? "***" : p.Value;
            CommonDebugLog.Log("aParam <" + p.Key + ", " + logValue + ">");
            jw.WritePropertyName(p.Key);
            jw.Write(p.Value);
        }
        jw.WriteObjectEnd();

        return str.ToString();
    }

    #endregion

    #region CALLBACK
    /// <summary>
    /// Only status 0 is handled; other statuses, and commands other than 100 and 101, fall through
    /// with no action.
    /// </summary>
    void onGameStart(string aParam)
    {
        CommonDebugLog.Log("#################### onGameStart ####################");
        ZaldaTraResponseModel responseModel = GetResponseModel(aParam);
        ZaldaTraLoginResult loginResult = new ZaldaTraLoginResult();

        if (responseModel.status == 0)
        {
            CommonDebugLog.Log("#################### Success!! serviceId:" + responseModel.serviceId);
            if (responseModel.command == 100 /*Command.LOGIN*/)
            {
                // authType true marks an authenticated user, so IsGuestLogin is its inverse; false
                // means guest.
                verifyToken = (string)responseModel.RstMsg["verifyToken"];
                accessToken = (string)responseModel.RstMsg["accessToken"];    
                GameInfoManager.IsGuestLogin = !(bool)responseModel.RstMsg["authType"].AsBool;

                JSONNode appInfo = responseModel.RstMsg["appInfo"];
                MARKET_URL = (string)appInfo["marketAppLink"];

                JSONNode serverAdress = responseModel.RstMsg["serverAddress"];
                // BILLING_GW_SERVER_URL is filled from the GUESTAUTHSERVER_ADDRESS key.
                GAME_SERVER_URL = (string)serverAdress["GAMESERVER_ADDRESS"];
                CDN_SERVER_URL = (string)serverAdress["CDNSERVER_ADDRESS"];
                BILLING_GW_SERVER_URL = (string)serverAdress["GUESTAUTHSERVER_ADDRESS"];

                JSONNode userInfo = responseModel.RstMsg["profile"];
                if (userInfo != null)
                {
                    mid = (string)userInfo["mid"];
                }
                else
                {
                    mid = string.Empty;
                }

                CommonDebugLog.Log("AssetBundleManager.SetCDNUrl " + CDN_SERVER_URL);
                // The CDN URL is handed over before the tracking and notice steps that follow.
                AssetBundleManager.SetCDNUrl(CDN_SERVER_URL);
                
                CommonDebugLog.Log("LRGrowthyManager.SetLoginUser " + mid);
                // The login type follows IsGuestLogin, which was set a few lines above from
                // authType.
                LRGrowthyManager.SetLoginUser(mid, GameInfoManager.IsGuestLogin ? 
                                Growthy.Growthy.UserLoginType.GUEST_USER : Growthy.Growthy.UserLoginType.AUTH_USER);

                LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.SDK_LOGIN_E);

                CommonDebugLog.Log("LRGrowthyManager.Start");
                // SDK_LOGIN_E is tracked before StartGrowthy is called.
                LRGrowthyManager.StartGrowthy();

                CommonDebugLog.Log("this.ShowNotics");

                LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.SDK_NOTICE_S);
                // Showing the notice with no callback means the close of this notice, in
                // onNoticeResult, raises the LineLoginResult success event that ends the login
                // flow.
                ShowNotics();

                SetClientInfoToPush ();

                // The flag is set once the notice and push requests have been sent, before the
                // notice reply arrives.
                OnStarted = true;
            }
            else if (responseModel.command == 101 /*Command.LEAD_LINE_LIN*/) 
            {
                // Any pending GuestToLineLogin callback gets true and is cleared. Saved
                // preferences are then wiped and the scene restarts.
                if (readLineLoginResult != null)
                {
                    readLineLoginResult(true);
                    readLineLoginResult = null;
                }

                MUPreference.ClearAll();
                LRSceneManager.Restart();
            }
        }
    }
    
    void onGamePause(string aParam)
    {
        CommonDebugLog.Log("#################### onGamePause :" + aParam);
    }
    
    void onGameResume(string aParam)
    {
        CommonDebugLog.Log("#################### onGameResume :" + aParam);

        // With no callback, the reply to this notice also takes the branch that tracks
        // SDK_NOTICE_E and raises the LineLoginResult event.
        ShowNotics();
    }

    void onGameRestart(string aParam)
    {
        CommonDebugLog.Log("#################### onGameRestart :" + aParam);
        // msg and code are read before any branch, and code is compared with Equals in most
        // branches.
        ZaldaTraResponseModel responseModel = GetResponseModel(aParam);
        string msg = (string)responseModel.RstMsg["msg"];
        string code = (string)responseModel.RstMsg["code"];

        // When a GuestToLineLogin callback is pending, it gets false and is cleared; with none
        // pending, Login is retried.
        if (responseModel.status == 10)
        {
            CommonDebugLog.Log("Failure : 로그인을 취소했을 때");
            if (readLineLoginResult != null)
            {
                readLineLoginResult(false);
                readLineLoginResult = null;
            }
            else
            {
                Login();
            }
        }
        else if (responseModel.status == 1)
        {
            // A popup is shown with the same pending-callback-or-retry rule on close. If ShowPop
            // returns null, a MobileNativeMessage with that rule in OnComplete is used instead.
            if(code.Equals("131200")) //INTERNAL
            {
                CommonDebugLog.Log("Failure : LINE 로그인 시, AppToApp 로그인에 실패했을 때");
                string text = LRLocalize.GetText(LRLanguage.TextType.ERROR_LINE_LOGIN_FAIL);
                UEPopup pop = MUCommonPopup.ShowPop(text, () => 
                {
                    if (readLineLoginResult != null)
                    {
                        readLineLoginResult(false);
                        readLineLoginResult = null;
                    }
                    else
                    {
                        Login();
                    }
                });

                if (pop == null)
                {
                    MobileNativeMessage nm = new MobileNativeMessage(LRLocalize.GetText(LRLanguage.TextType.WORD_ERROR), text);
                    nm.OnComplete = () => 
                    {
                        if (readLineLoginResult != null)
                        {
                            readLineLoginResult(false);
                            readLineLoginResult = null;
                        }
                        else
                        {
                            Login();
                        }
                    };
                }
            }
            else if (code.Equals("131203")) //NEED_LEAD_LINE_LOGIN
            {
                // Here the close action always retries Login, whether or not a GuestToLineLogin
                // callback is pending.
                CommonDebugLog.Log("Failure : leadLineLogin 시, AppToApp 로그인에 실패했을 때");
                string text = LRLocalize.GetText(LRLanguage.TextType.ERROR_LINE_LOGIN_FAIL);
                UEPopup pop = MUCommonPopup.ShowPop(text, () => 
                {
                    Login();
                });

                if (pop == null)
                {
                    MobileNativeMessage nm = new MobileNativeMessage(LRLocalize.GetText(LRLanguage.TextType.WORD_ERROR), text);
                    nm.OnComplete = () => 
                    {
                        Login();
                    };
                }
            }
            else
            {
                // 기타 상황.
                Login();
            }
        }
        else if (code.Equals("131584") || /* OUTAPP_GENERIC_ERROR*/
                 code.Equals("131202") || /* GENERIC_ERROR */
                 responseModel.status == 11)
        {
            // This branch is reached only for statuses other than 10 and 1, so these codes retry
            // Login only under such statuses, as status 11 does.
            CommonDebugLog.Log("Failure : UNKONWN 131584 131202 status == 11");
            Login();
        }
        else
        {
            // Any other reply is shown as "msg CODE : code"; msg "fail" with code "7" gives "fail
            // CODE : 7".
            UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.LineLoginResult, 
                responseModel.status, string.Format("{0} CODE : {1}", msg, code));
        }
    }

    void onGameExit(string aParam)
    {
        CommonDebugLog.Log("#################### onGameExit :" + aParam);
        // Status 10 and 1 are handled as in onGameRestart, except readLineLoginResult is never
        // consulted and Login is retried each time.
        ZaldaTraResponseModel responseModel = GetResponseModel(aParam);
        string msg = (string)responseModel.RstMsg["msg"];
        string code = (string)responseModel.RstMsg["code"];

        if (responseModel.status == 10)
        {
            CommonDebugLog.Log("Failure : 로그인을 취소했을 때");
            Login();
        }
        else if (responseModel.status == 1)
        {
            if(code.Equals("131200")) //INTERNAL
            {
                CommonDebugLog.Log("Failure : LINE 로그인 시, AppToApp 로그인에 실패했을 때");
                string text = LRLocalize.GetText(LRLanguage.TextType.ERROR_LINE_LOGIN_FAIL);
                UEPopup pop = MUCommonPopup.ShowPop(text, () => 
                {
                    Login();
                });

                if (pop == null)
                {
                    MobileNativeMessage nm = new MobileNativeMessage(LRLocalize.GetText(LRLanguage.TextType.WORD_ERROR), text);
                    nm.OnComplete = () => 
                    {
                        Login();
                    };
                }
            }
            else if (code.Equals("131203")) //NEED_LEAD_LINE_LOGIN
            {
                CommonDebugLog.Log("Failure : leadLineLogin 시, AppToApp 로그인에 실패했을 때");
                string text = LRLocalize.GetText(LRLanguage.TextType.ERROR_LINE_LOGIN_FAIL);
                UEPopup pop = MUCommonPopup.ShowPop(text, () => 
                {
                    Login();
                });

                if (pop == null)
                {
                    MobileNativeMessage nm = new MobileNativeMessage(LRLocalize.GetText(LRLanguage.TextType.WORD_ERROR), text);
                    nm.OnComplete = () => 
                    {
                        Login();
                    };
                }
            }
            else
            {
                // 기타 상황.
                Login();
            }
        }
        else if (responseModel.status == 25)
        {
            // Status 25 restarts the scene. Any status not handled above is only logged.
            LRSceneManager.Restart();
        }
    }
    
    void onNoticeResult(string aParam)
    {
        CommonDebugLog.Log("#################### onNoticeResult :" + aParam);
        ZaldaTraResponseModel responseModel = GetResponseModel(aParam);

        // Statuses 23 and 26 both take the success path. A pending callback gets true and is
        // cleared. With none pending, SDK_NOTICE_E is tracked and LineLoginResult is raised with
        // 0, mid, both tokens, language and country.
        if (responseModel.status == 23)
        {
            if (showNoticsResult != null)
            {
                showNoticsResult(true);
                showNoticsResult = null;
            }
            else
            {
                LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.SDK_NOTICE_E);

                UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.LineLoginResult,
                                           0, mid, accessToken, verifyToken, languageCode, countryCode);
            }

        }
        else if (responseModel.status == 26) // 공지를 보고 스킵한 경우
        {
            if (showNoticsResult != null)
            {
                showNoticsResult(true);
                showNoticsResult = null;
            }
            else
            {
                LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.SDK_NOTICE_E);

                UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.LineLoginResult,
                            0, mid, accessToken, verifyToken, languageCode, countryCode);
            }
        }
        else if (responseModel.status == 1)
        {
            // A pending callback gets false. Otherwise the reply code 131169 is replaced with the
            // localized retry text, and any other code is shown as "msg CODE : n".
            if (showNoticsResult != null)
            {
                showNoticsResult(false);
                showNoticsResult = null;
            }
            else
            {
                LRGrowthyManager.SendTrackSequentialEvent(LRGrowthyEventType.SDK_NOTICE_E);

                string msg = (string)responseModel.RstMsg["msg"];
                int code = (int)responseModel.RstMsg["code"].AsInt;
                string text = string.Format("{0} CODE : {1}", msg, code);
                if (code == 131169)
                    text = LRLocalize.GetText(LRLanguage.TextType.ERROR_NETWORK_RETRY);

                UIEventManager.InvokeEvent(UIEventManager.EVENTTYPE.LineLoginResult, 
                            responseModel.status, text);
            }
        }
    }
    
    void onInAppBillingResult(string aParam)
    {
        CommonDebugLog.Log("#################### onInAppBillingResult :" + aParam);
        ZaldaTraResponseModel responseModel = GetResponseModel(aParam);

        // A pending purchase callback gets true only on status 0. Every non-zero status, whatever
        // its code, reports false.
        if (responseModel.status == 0)
        {
            if (doInAppPuchaseResult != null)
            {
                doInAppPuchaseResult(true);
            }
        }
        else
        {
            string code = (string)responseModel.RstMsg["code"];
            
            if (code.Equals("330"))
            {
                if (doInAppPuchaseResult != null)
                {
                    doInAppPuchaseResult(false);
                }
            }
            else if (code.Equals("131094"))
            {
                if (doInAppPuchaseResult != null)
                {
                    doInAppPuchaseResult(false);
                }
            }
            else
            {
                if (doInAppPuchaseResult != null)
                {
                    doInAppPuchaseResult(false);
                }
            }
        }

        // The callback is cleared after any reply, so a later billing event reports to no one
        // until InAppPurcahse stores a new one.
        doInAppPuchaseResult = null;
    }

    void reverseCallbackFromCore(string aParam)
    {
        CommonDebugLog.Log("#################### reverseCallbackFromCore :" + aParam);
        ZaldaTraResponseModel responseModel = GetResponseModel(aParam);

        // A getAggregatedInfo reply is judged by RstMsg.error exactly as in VerifyCallback. The
        // nulling of verifyResult stops a second report from either path.
        if (responseModel.serviceId.Equals("getAggregatedInfo"))
        {
            JSONNode error = responseModel.RstMsg["error"];
            if (error != null && error["code"].AsInt != 0)
            {
                CommonDebugLog.Log("#################### Error on Verify : " + responseModel.status + " reverseCallbackFromCore ####################");

                if (verifyResult != null)
                {
                    verifyResult(false);
                    verifyResult = null;
                }
            }
            else
            {
                CommonDebugLog.Log("#################### Success!! Verify reverseCallbackFromCore ####################");
                if (verifyResult != null)
                {
                    verifyResult(true);
                    verifyResult = null;
                }
            }
        }
        else
        {
            // Replies for any other service are logged and produce no callback.
            if (responseModel.status == 0)
            {
                CommonDebugLog.Log("Success!! serviceId:" + responseModel.serviceId);
                CommonDebugLog.Log("responseModel.RstMsg :" + responseModel.RstMsg.ToString());

                if (responseModel.serviceId == "getMyFriends" || responseModel.serviceId == "getMyGameFriends")
                {
                    CommonDebugLog.Log("responseModel.RstMsg :" + responseModel.RstMsg.ToString());
                    JSONArray array = (JSONArray)responseModel.RstMsg["userList"];
                    CommonDebugLog.Log("art:" +array.ToString());
                }

                if (responseModel.serviceId == "getMyFriends" || responseModel.serviceId == "getMyGameFriends")
                {
                    CommonDebugLog.Log("responseModel.RstMsg :" + responseModel.RstMsg.ToString());
                    JSONArray array = (JSONArray)responseModel.RstMsg["userList"];
                    CommonDebugLog.Log("art:" + array.ToString());
                }
            }
        }
    }

    /// <summary>
    /// callback receives the native status on both paths, so callers tell success from failure by
    /// comparing it with 0.
    /// </summary>
    private void Callback(string aParam, OnCallback callback = null)
    {
        CommonDebugLog.Log("#################### callback! :" + aParam + " ####################");
        ZaldaTraResponseModel responseModel = GetResponseModel(aParam);

        if (responseModel.status == 0)
        {
            CommonDebugLog.Log("Success!! serviceId:" + responseModel.serviceId);
            CommonDebugLog.Log("responseModel.RstMsg :" + responseModel.RstMsg.ToString());

            if (callback != null)
            {
                callback(responseModel.status);
            }

        }
        else
        {
            CommonDebugLog.LogError("Fail!! serviceId:" + responseModel.serviceId + " status:" + responseModel.status);
            if (callback != null)
            {
                callback(responseModel.status);
            }
        }
    }
    #endregion

    #region Private Tools

    /// <summary>
    /// The response model is built from the top-level keys of the reply. RstMsg is kept as a
    /// JSONNode for the handlers to index.
    /// </summary>
    private ZaldaTraResponseModel GetResponseModel(string aParam)
    {
        ZaldaTraJSONUtil dataUtil = new ZaldaTraJSONUtil();
        dataUtil.jsonString = aParam;
        dataUtil.makeReader();

        return new ZaldaTraResponseModel
        {
            status = Convert.ToInt32(dataUtil.GetVal("status")),
            command = Convert.ToInt16(dataUtil.GetVal("command")),
            transactionId = dataUtil.GetVal("transactionId"),
            serviceId = dataUtil.GetVal("serviceId"),
            RstMsg = dataUtil.GetValJsonNode("RstMsg"),
            isCache = Convert.ToBoolean(dataUtil.GetVal("isCache"))
        };
    }

    #endregion

    #region NELO Log
    /// <summary>
    /// logLevel is sent as its integer value and errorCode as a long. The reply is only logged by
    /// NeloCallback.
    /// </summary>
    private void NeloLog(LGNeloLogLevel logLevel, long errorCode, string message, string stability, string location)
    {
        CommonDebugLog.Log("#################### Send NELO Log ####################");
        string tID = random.Next(0, 100000000).ToString();

        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("logLevel", (int)logLevel);
        param.Add("errorCode", errorCode);
        param.Add("message", message);
        param.Add("stabilityValue", stability);
        param.Add("location", location);

        ZaldaTraRequestDataModel requestModel = new ZaldaTraRequestDataModel();
        requestModel.serviceId = "sendNeloLogWithLogLevel";
        requestModel.transactionId = tID;
        requestModel.request = MakeJsonString(param);
        zaldaTraBehavior.callNative(aParam => NeloCallback(aParam), requestModel);
    }

    private void NeloCallback(string aParam)
    {
        CommonDebugLog.Log("#################### NELO Callback ####################");
        ZaldaTraResponseModel responseModel = GetResponseModel(aParam);
        if (responseModel.status == 0)
        {
            CommonDebugLog.Log("#################### Success!! Send NELO ####################");
        }
        else
        {
            CommonDebugLog.Log("#################### Error on NELO : " + responseModel.status + " ####################");
        }
    }
    #endregion
}
