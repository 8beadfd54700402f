/*
 * Keeps a static table that maps each event key to a multicast delegate, so code can register
 * callbacks for a key and later fire them with a variable list of EventParam values.
 * RegisterListener adds to a key's chain, UnregisterListener removes a callback from every chain,
 * and InvokeEvent calls the chain of one key. Static fields of a generic class exist once per
 * closed type, so SkillEventManager and SkillInsideEvent each keep a separate table. OnAttached
 * empties the table.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventManager<T1> : GameObjectSingleton<EventManager<T1>> {

public delegate void dg (T1 type, params EventParam[] pars);
	
	/// <summary>
	/// Shared by every caller of the same closed type, not held per instance.
	/// </summary>
	protected static Dictionary<T1,dg> eventDelegates = new Dictionary<T1,dg>();

	public static void RegisterListener(T1 type, dg listener){
		// The first listener is stored directly, because += through the indexer reads the entry
		// first and would throw KeyNotFoundException for a missing key.
		if(eventDelegates.ContainsKey(type))
		{
			eventDelegates[type] += listener;
		}else{
			eventDelegates[type] = listener;
		}
	}

	public static void UnregisterListener(T1 type, dg listener){

		// Keys are copied first because assigning to entries while enumerating Keys would
		// invalidate the enumerator.
		T1[] keys = new T1[eventDelegates.Count];

		eventDelegates.Keys.CopyTo(keys, 0);

		// The listener is removed from every key's chain, whichever key was passed; a chain whose
		// last listener leaves becomes null but its key stays.
		for(int i = 0; i < keys.Length; i ++)
		{
			eventDelegates[keys[i]] -= listener;
		}
	}

	public static void InvokeEvent(T1 type, params EventParam[] pars){

		// The null check covers keys whose chains were emptied by UnregisterListener.
		if(eventDelegates.ContainsKey(type) && eventDelegates[type] != null){
			eventDelegates[type](type, pars);
		}
	}

	protected override void OnAttached()
	{
		eventDelegates.Clear();
	}
}

public class SkillEventManager : EventManager<SkillEventManager.SkillEventType>
{
	public enum SkillEventType
	{	
		None,
		ShopItemPlus,
		ShopAttackUp,
		ShopStartDash,
		ShopEasyStart,
		ShopTimePlus,
		ShopScoreUp,
		ShopAbilityUp,
		ShopUnlimitedShield,
		
		/// <summary>
		/// Members after an explicit value count up from it, so InGameMagnet is 101 and InGameReady
		/// is 108.
		/// </summary>
		InGameGiant = 100,
		InGameMagnet,
		InGameFeverRun,
		InGameShield,
		InGameDoubleCherry,
		InGameHealing,
		InGameBlueBerry,
		InGameDestroy,
		InGameReady,

		/// <summary>
		/// StartDashMagnet is 1001 and BeginnerShieldSkill is 1002.
		/// </summary>
		TierShieldMagnet = 1000,
		StartDashMagnet,
		BeginnerShieldSkill,

		CharPharaohBrown = 210007,
		CharWonderBrown = 210008,
		CharWitchJessica = 230002,
		CharRedBootsJessica = 230000,
		CharHeartCony = 200005,
		CharPinkOnepieceCony = 200006,
		CharKidLeonard = 240001,
		CharHulaBrown = 210004,
		CharBandanaBrown = 210005,
		CharSwimSuitLeonard = 240004,
		CharCheerleaderJessica = 230005,
		CharElfJessica = 230003,
		CharRedCapeCony = 200008,
		CharLittleLeonard = 240000,
		CharBallerinaLeonard = 240003,
		CharActressChoco = 210002,
		CharRollerCony = 200002,
		CharSleepingLeonard = 240005,
		CharSheriffJessica = 230004,
		CharVacanceJessica = 230007,
		CharRainCoatCony = 200000,
		CharXZCony = 200001,
		CharCleoJessica = 230009,
		CharRedCatJessica = 230001,
		CharNinjaLeonard = 240006,
		CharArabianJessica = 230006,
		CharPirateLeonard = 240007,
		CharKnightBrown = 210009,
		CharFighterLeonard = 240008,
		CharWrestlingLeonard = 240009,
		CharPrincessCony = 200003,
		CharPilotCony = 200007,
		CharSexyCony = 200009,
		CharWatchBrown = 210000,
		CharMozartBrown = 210001,
		CharAlpsJessica = 230008,
		CharBoardLeonard = 240002,
		CharSailorBrown = 210006,
		CharDraculaBrown = 210010,
		CharDevilCony = 200011,
		CharFrankenLeonard = 240010,
		CharFrozenCorpseJessica = 230010,
		CharApacheBrown = 210003,
		CharRibbonCony = 200004,
		CharFlamencoJessica = 230012,
		CharStewardessJessica = 230013,
		CharSalaryBrown = 210012,
		CharFiremanCony = 200013,
		CharMexicanLeonard = 240011,
		CharConymanniaBrown = 210014,
		CharBatgirlCony = 200015,
		CharExplorerCony = 200012,
		CharNutcrackerCony = 200014,
		CharArtemisCony = 200016,
		CharVikingBrown = 210011,
		CharSnowmanBrown = 210013,
		CharIceJessica = 230011,
		CharFlamefairyJessica = 230015,
		CharRudolphLeonard = 240012,
		CharCeoLeonard = 240013,
		CharPierrotLeonard = 240014,
		CharCupidLeonard = 240015,
		
		/// <summary>
		/// TestMagnetSkill is 900002, continuing up to ItemClearBuff at 900008.
		/// </summary>
		TestDashSkill = 900001,
		TestMagnetSkill,
		TestDestroySkill,
		TestGiantSkill,
		TestChangeSkill,
		TestDestroySkill2,
		TestDestroySkill3,
		ItemClearBuff,
	}
}

public class SkillInsideEvent : EventManager<SkillInsideEvent.Type>
{
	public enum Type
	{
		/// <summary>
		/// No explicit values, so members number from 0 in order.
		/// </summary>
		None,
		startCharDurationSkill,
		startCharSkillForResult,
		SkillConditionEvent,
		checkSkillCondition,
		SkillStart,
		startConditionDuration,
		SkillReadyComplete,
		CharSkillState_ConditionComplete,
		OnEventSkillEnable_SkillEnable,
		startSkillReadyDuration,
		startSkillReadyEffect,
		CharSkillState_SkillOn,
		skillEventType_effectValue,
		startSkillDuration,
		StartConditionSkill,
		CharSkillState_SkillOff,

	}
}		
