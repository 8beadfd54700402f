/*
 * Declares shared enums, a class of compile-time settings, an interface, structs and delegates,
 * none with method bodies, so nothing here runs or keeps state. The ZaldaTra enums carry command,
 * error, status and language codes. LitJson and UnityJson declare matching JSON mapping types
 * under different names. Where values are explicit, the number is what other code and stored data
 * see, so renumbering a member changes the meaning of values already in use.
 */
using System;
using System.Reflection;
using ZaldaTra;
using FenraRa;
using UnityEngine;

/// <summary>
/// default(eSpawnPatternSpecialType) is 0, which is TYPE_ATTACK_0 and not TYPE_NONE, so a field
/// that is never assigned reads as TYPE_ATTACK_0.
/// </summary>
public enum eSpawnPatternSpecialType
{
	TYPE_NONE = -1 ,
	TYPE_ATTACK_0 = 0 ,
	TYPE_ATTACK_1 ,
	TYPE_ATTACK_2 ,
}

/// <summary>
/// Values are explicit and out of declaration order: casting 1 gives Split_11_1 and casting 2 gives
/// Split_1_11. Split_1_1_1 is 3, the sum of those two, but with no [Flags] attribute it is just
/// another named value.
/// </summary>
public enum eTwoWaySplitType{
	Split_NONE	= 0 ,
	Split_1_11 	= 2 , // "^ ^"
	Split_11_1 	= 1 , // " ^^"
	Split_1_1_1 = 3 , // "^ | ^"
}

public enum eVehicleLightParam{
	NormalType = 0, // Normal type
}

public enum eVehicleLightState{
	Normal = 0, 
	Flicker,
}

/// <summary>
/// No member is 0, so default(eSpecialStageRoadType) has no name. ReturnFromBossStageRoadType at
/// 2100 lies beside BossStageRoadType, so a test of value &gt;= 2000 &amp;&amp; value &lt; 3000
/// matches both.
/// </summary>
public enum eSpecialStageRoadType{
	GiantStageRoadType  	= 1000, 
	BossStageRoadType  		= 2000, 
	ReturnFromBossStageRoadType = 2100, 
	ThemeWarpRoadType  		= 3000 ,
	BonusStageRoadType  	= 4000 ,
}

public enum eSpecialIdleType{
	Relief  	= 0, 
	Boss  		= 1, 		//ボスステージランドのアイドル
}
namespace FenraRa
{
	/// <summary>
	/// Every member is const, so each value is compiled into the code that reads it and tests on
	/// the bool flags are settled at build time. Changing one needs the reading code rebuilt.
	/// </summary>
	static public class GameInfo
	{
		public const string ApplicationId = "APPLICATION_ID";
		public const string ChannelId = "CHANNEL_ID";
		public const bool UseSCC = false;

		public const bool UseRanking = true;
		public const bool UsePresent = false;
		public const bool UsePush = true;

		// Mac Bundle Id
		public const string BundleId = "com.example.runner";

		//iOS Market
		public const string IosMarketAppLink = "itms-app://itunes.apple.com/en/app/messenger/idAPP_STORE_ID";
		public const string IosMarketBrowserLink = "https://itunes.apple.com/en/app/messenger/idAPP_STORE_ID";

		public const bool IosEnableAppController = true;

		//Android Market
		public const string AndroidMarketAppLink = "market://details?id=com.example.messenger";
		public const string AndroidMarketBrowserLink = "https://play.google.com/store/apps/details?id=com.example.messenger";

		//Android Push Title
		public const string AndroidPushTitle = "[App]PUSHTEST";

		//Android Cache HIT Time
		public const string AndroidCacheHitTime = "3000"; // ms

		//Android Login Welcome View 's Class Name
		public const string AndroidWelcomeViewClass = "com.lantezo.lgcore.login.WelcomeViewActivity";

		public const bool AndroidUsePushSample = true;
	}
}

namespace ZaldaTra
{
	/// <summary>
	/// The explicit values let an int map back to its command by cast: 10 and 11, then 100 to 102,
	/// then one command each at 200, 300 and 400.
	/// </summary>
	public enum ZaldaTraCommand
	{
		ZALDATRA_LISTENER_COMMAND_INIT                   = 10,
		ZALDATRA_LISTENER_COMMAND_INTERNAL_CHECK         = 11,

		ZALDATRA_LISTENER_COMMAND_LOGIN                  = 100,
		ZALDATRA_LISTENER_COMMAND_LEAD_LINE_LOGIN        = 101,
		ZALDATRA_LISTENER_COMMAND_DEL_AUTH_INFO        = 102,
		
		ZALDATRA_LISTENER_COMMAND_LITMUS                 = 200,
		
		ZALDATRA_LISTENER_COMMAND_LAN                    = 300,
		
		ZALDATRA_LISTENER_COMMAND_BILLING                = 400,
	};
	
	/// <summary>
	/// Purchase codes group by hundreds digit. In the reservation and verification groups, the
	/// endings 91, 92, 93 and 99 name network, server, authorization and unexpected-response
	/// failures, so 291 and 491 are both network cases.
	/// </summary>
	public enum ZaldaTraError
	{
		ZALDATRA_ERROR_PURCHASE_INVALID_PARAMETER                        = 101,
		ZALDATRA_ERROR_PURCHASE_ALREADY_IN_PROGRESS                      = 102,

		ZALDATRA_ERROR_PURCHASE_CAN_NOT_USE_MARKET                       = 121,
		ZALDATRA_ERROR_PURCHASE_NETWORK_ERROR                            = 191,
		ZALDATRA_ERROR_PURCHASE_UNKNOWN                                  = 199,
		
		ZALDATRA_ERROR_PURCHASE_RESERVATION_FAIL                         = 201,
		ZALDATRA_ERROR_PURCHASE_RESERVATION_REFUSAL                      = 202,
		ZALDATRA_ERROR_PURCHASE_RESERVATION_NETWORK                      = 291,
		ZALDATRA_ERROR_PURCHASE_RESERVATION_SERVER                       = 292,
		ZALDATRA_ERROR_PURCHASE_RESERVATION_AUTHORIZATION                = 293,
		ZALDATRA_ERROR_PURCHASE_RESERVATION_UNEXPECTED_RESPONSE          = 299,
		
		ZALDATRA_ERROR_PURCHASE_APP_STORE_FAIL                           = 301,
		ZALDATRA_ERROR_PURCHASE_APP_STORE_CANCEL                         = 302,
		ZALDATRA_ERROR_PURCHASE_APP_STORE_UNEXPECTED_RESPONSE            = 399,
		
		ZALDATRA_ERROR_PURCHASE_VERIFICATION_FAIL                        = 401,
		ZALDATRA_ERROR_PURCHASE_VERIFICATION_REFUSAL                     = 402,
		ZALDATRA_ERROR_PURCHASE_VERIFICATION_NETWORK                     = 491,
		ZALDATRA_ERROR_PURCHASE_VERIFICATION_SERVER                      = 492,
		ZALDATRA_ERROR_PURCHASE_VERIFICATION_AUTHORIZATION               = 493,
		ZALDATRA_ERROR_PURCHASE_VERIFICATION_UNEXPECTED_RESPONSE         = 499,
		
		ZALDATRA_ERROR_INTERNAL                                          = 131072,
		
		ZALDATRA_ERROR_INIT                                              = 131088,
		ZALDATRA_ERROR_INVALID_PARAM                                     = 131089,
		ZALDATRA_ERROR_NOT_FOUND_GAME_TOKEN                              = 131094,
		
		ZALDATRA_ERROR_PREPAREPURCHASE_LITMUS                            = 131136,
		
		ZALDATRA_ERROR_PURCHASE                                          = 131152,
		
		ZALDATRA_ERROR_LAN                                               = 131168,
		ZALDATRA_ERROR_LAN_NETWORK_FAIL                                  = 131169,
		ZALDATRA_ERROR_LAN_WHITELIST                                     = 131170,
		
		ZALDATRA_ERROR_LITMUS                                            = 131184,
		ZALDATRA_ERROR_LITMUS_DISAGREE_GETTING_LOG                       = 131185,
		
		ZALDATRA_ERROR_LOGIN                                             = 131200,	
		
		ZALDATRA_ERROR_LOGIN_LITMUS                                      = 131201,	
		ZALDATRA_ERROR_LOGIN_LITMUS_DISAGREE_GETTING_LOG                 = 131202,
		ZALDATRA_ERROR_LEAD_LINE_LOGIN                                   = 131203,	
		ZALDATRA_ERROR_LEAD_LINE_LOGIN_1                                 = 131216,	
		ZALDATRA_ERROR_LEAD_LINE_LOGIN_2                                 = 131217,
		ZALDATRA_ERROR_NELO                                              = 131328,
		
		ZALDATRA_ERROR_GET_UESR_DEFAULT_DATA                             = 131344,		
		
		ZALDATRA_ERROR_EXPIRED_ACCESS_TOKEN                              = 131584,
		
		/// <summary>
		/// These use small values. 101 and 102 are also held by two purchase codes, so
		/// Enum.ToString on those ints may return either name, and an int alone does not tell the
		/// groups apart.
		/// </summary>
		ZALDATRA_ERROR_LINE_NOT_FOUND_ACCESS_TOKEN                       = 100,
		ZALDATRA_ERROR_LINE_SERVER_ERROR                                 = 101,
		ZALDATRA_ERROR_LINE_ILLEGAL_RESPONSE                             = 102,
		ZALDATRA_ERROR_LINE_NOT_FOUND_URL_TYPE                           = 103,
		ZALDATRA_ERROR_LINE_UNKNOWN                                      = -1,
	};
	
	/// <summary>
	/// 0 is success, so default(ZaldaTraStatus) reads as success; other statuses fall in groups
	/// starting at 10, 20 and 30.
	/// </summary>
	public enum ZaldaTraStatus
	{
		ZALDATRA_LISTENER_STAT_SUCCESS                   = 0,
		ZALDATRA_LISTENER_STAT_FAILURE                   = 1,
		
		ZALDATRA_LISTENER_STAT_LOGIN_CANCEL              = 10,
		ZALDATRA_LISTENER_STAT_UPDATED_LOGIN_INFO        = 11,
		ZALDATRA_LISTENER_STAT_INVALID_LOGIN_STATE       = 12,
		
		ZALDATRA_LISTENER_STAT_REFRESH_APP_INFO          = 20,
		ZALDATRA_LISTENER_STAT_MAINTENANCE               = 21,
		ZALDATRA_LISTENER_STAT_FORCE_UPDATE              = 22,
		ZALDATRA_LISTENER_STAT_FINISH_SHOW_NOTIFICATIONS = 23,
		ZALDATRA_LISTENER_STAT_UNSUPPORTED_LAN_APP_ID    = 24,
		ZALDATRA_LISTENER_STAT_MOVE_TASK_TO_BACK         = 25,
		ZALDATRA_LISTENER_STAT_WHITE_LIST_USER           = 26,
		
		ZALDATRA_LISTENER_STAT_NOT_DETECT_CHEATING       = 30,
		ZALDATRA_LISTENER_STAT_DETECT_ROOTING            = 31,
		ZALDATRA_LISTENER_STAT_DETECT_CHEATING           = 32,
		ZALDATRA_LISTENER_STAT_USER_DISAGREE_GETTING_LOG = 33,
		ZALDATRA_LISTENER_STAT_USER_AGREE_GETTING_LOG    = 34,
		ZALDATRA_LISTENER_STAT_LITMUS_INIT_FAIL          = 35,
		ZALDATRA_LISTENER_STAT_DETECT_APP_MODIFICATION   = 36,
		ZALDATRA_LISTENER_STAT_DETECT_BLUESTACKS         = 37,
	};
	
	/// <summary>
	/// DEVICELOCALE is 0 and therefore the default, so an unset language value selects it.
	/// </summary>
	public enum ZaldaTraUILanguage
	{
		DEVICELOCALE                        = 0, // Device Default Language
		ENGLISH                             = 1, // English. United State.
		SPANISH                             = 2, // Spanish. Europe.
		JAPANESE                            = 3,
		KOREAN                              = 4,
		THAI                                = 5,
		CHINESE_SIMPLIFIED                  = 6, // Chinese. Simplefied
		CHINESE_TRADITIONAL                 = 7, // Chinese. Traditional
	};
}

namespace Dithering
{
/// <summary>
/// The type parameter count keeps this interface distinct from the non-generic System.IConvertible,
/// so both names can be used side by side.
/// </summary>
public interface IConvertible<T>
{
    T Convert();
}
}
namespace MATSDK
{
	public enum MATAdGender
	{
		UNKNOWN,
		MALE,
		FEMALE
	}

	public enum MATBannerPosition
	{
		BOTTOM_CENTER,
		TOP_CENTER
	}
}
namespace LitJson
{
	/// <summary>
	/// Implicit values run from 0 to 4. UnityJson.Condition lists the same members in the same
	/// order, so a value cast between the two lands on the member of the same name.
	/// </summary>
	internal enum SCondition
	{
		InArray,
		InObject,
		NotAProperty,
		Property,
		Value
	}

	/// <summary>
	/// As a struct it is copied on assignment and when read from a collection, so setting a field
	/// on a copy leaves the stored entry unchanged. Info is typed only as MemberInfo, so readers
	/// cast it to the concrete kind.
	/// </summary>
	internal struct SPropertyMetadata
	{
		public MemberInfo Info;
		public bool       IsField;
		public Type       Type;
	}

	/// <summary>
	/// The internal object-to-object form and the public generic form share a name; C# tells them
	/// apart by their number of type parameters.
	/// </summary>
	internal delegate object SImporterFunc (object input);
	public  delegate TValue SImporterFunc<TJson, TValue> (TJson input);

	/// <summary>
	/// UnityJson also declares a WrapperFactory, and the two do not clash because they live in
	/// different namespaces.
	/// </summary>
	public delegate SIJsonWrapper WrapperFactory ();

	internal delegate void SExporterFunc (object obj, SJsonWriter writer);
	public delegate void SExporterFunc<T> (T obj, SJsonWriter writer);
}
namespace UnityJson
{
	internal enum Condition
	{
		InArray,
		InObject,
		NotAProperty,
		Property,
		Value
	}

	/// <summary>
	/// This struct has the same fields as LitJson.SPropertyMetadata but is a separate type, so a
	/// value of one cannot be assigned to the other without copying field by field.
	/// </summary>
	internal struct PropertyMetadata
	{
		public MemberInfo Info;
		public bool       IsField;
		public Type       Type;
	}

	internal delegate object ImporterFunc (object input);
	public  delegate TValue ImporterFunc<TJson, TValue> (TJson input);

	public delegate IJsonWrapper WrapperFactory ();

	internal delegate void ExporterFunc (object obj, JsonWriter writer);
	public delegate void ExporterFunc<T> (T obj, JsonWriter writer);
}
