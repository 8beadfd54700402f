/*
 * Collects the statistics and score parts of one run and turns them into totals for end-of-run
 * reporting. Most counters live in two index-addressed lists, 76 ints and 16 floats, each read and
 * written through a named property that casts to or from int or float. ResetData sizes both lists
 * and zeroes every value, and the constructor calls it, so the properties work right after
 * construction. RefreshTotalScore and CalcTotalGoldAmount combine the values into a score and a
 * gold amount. GetEndCondition and GetStageGameCondition package everything into a condition list
 * or a stage result, and both return null while distance is zero unless forced.
 */
using UnityEngine;
using System.Collections.Generic;

public class InGameConditionParameters
{
	/// <summary>
	/// Score components summed by RefreshTotalScore. The sum uses the s_float fields from
	/// m_fMoveScore to m_fMissionScore but not m_fGetItemScore's neighbour m_iGetItemCount, which
	/// is a plain int counter. m_fMissionCoin is not part of the score either; CalcTotalGoldAmount
	/// adds it to gold.
	/// </summary>
	public s_float m_fMoveScore;
	public s_float m_fCherryScore;
	public s_float m_fNPCKillScore;
	public s_float m_fObstacleKillScore;
	public int m_iGetItemCount;
	public s_float m_fGetItemScore;
	public s_float m_fTotalComboScore;
	public s_float m_fBossKillScore;
	public s_float m_fGoldBonusScore;
	public s_float m_fObjectPassBonusScore;
	public s_float m_fEtcScore;
	public s_float m_fMissionScore;
	public s_float m_fMissionCoin;
	
	/// <summary>
	/// Backing storage for every IGP property: ints at indices 0–75 and floats at 0–15, the counts
	/// built by ResetData. A property whose index is at or past the list's Count throws
	/// ArgumentOutOfRangeException, so a new counter must take the next free index and the loop
	/// bound in ResetData must grow with it.
	/// </summary>
	public List<s_int> conditionIntPart;
	public List<s_float> conditionFloatPart;
	
	
	/// <summary>
	/// Both lists must exist before ResetData runs, because it calls Clear on them and would throw
	/// NullReferenceException on a null list.
	/// </summary>
	public InGameConditionParameters()
	{
		conditionIntPart = new List<s_int>();
		conditionFloatPart = new List<s_float>();
		ResetData();
	}
	
	/// <summary>
	/// Float slot 0 holds the computed total score, not a live counter; RefreshTotalScore
	/// overwrites it each time it runs.
	/// </summary>
	public float scorePartIGP {
		get {return (float)conditionFloatPart[0];}
		set {conditionFloatPart[0] = value;}
	}
	
	/// <summary>
	/// Float slot 1. Besides its own value it gates GetEndCondition and GetStageGameCondition,
	/// which return null while it is exactly 0. CalcTotalGoldAmount also multiplies it by the
	/// per-meter gold rate.
	/// </summary>
	public float distanceIGP {
		get {return (float)conditionFloatPart[1];}
		set {conditionFloatPart[1] = value;}
	}
	
	public float distanceSkillIGP {
		get {return (float)conditionFloatPart[2];}
		set {conditionFloatPart[2] = value;}
	}
	
	public float distanceShieldIGP {
		get {return (float)conditionFloatPart[3];}
		set {conditionFloatPart[3] = value;}
	}
	
	public float distanceMagneticIGP {
		get {return (float)conditionFloatPart[4];}
		set {conditionFloatPart[4] = value;}
	}
	
	public float distanceGiantIGP {
		get {return (float)conditionFloatPart[5];}
		set {conditionFloatPart[5] = value;}
	}
	
	public float distanceFeverIGP {
		get {return (float)conditionFloatPart[6];}
		set {conditionFloatPart[6] = value;}
	}
	
	/// <summary>
	/// Int slots 0–18 are used in declaration order, but later slots are not always in order. For
	/// example, cherryIGP, declared further down, takes slot 29, which lies between useSkillIGP at
	/// 28 and cherrySkillIGP at 30.
	/// </summary>
	public int sBossIGP {
		get {return (int)conditionIntPart[0];}
		set {conditionIntPart[0] = value;}
	}
	
	public int fBossIGP {
		get {return (int)conditionIntPart[1];}
		set {conditionIntPart[1] = value;}
	}
	
	public int aBossIGP {
		get {return (int)conditionIntPart[2];}
		set {conditionIntPart[2] = value;}
	}
	
	public int gBossIGP {
		get {return (int)conditionIntPart[3];}
		set {conditionIntPart[3] = value;}
	}
	
	public int jumpIGP {
		get {return (int)conditionIntPart[4];}
		set {conditionIntPart[4] = value;}
	}
	
	public int slidingIGP {
		get {return (int)conditionIntPart[5];}
		set {conditionIntPart[5] = value;}
	}
	
	public int cLineIGP {
		get {return (int)conditionIntPart[6];}
		set {conditionIntPart[6] = value;}
	}
	
	public int nAvoidIGP {
		get {return (int)conditionIntPart[7];}
		set {conditionIntPart[7] = value;}
	}
	
	public int sJumpIGP {
		get {return (int)conditionIntPart[8];}
		set {conditionIntPart[8] = value;}
	}
	
	public int sPaddleIGP {
		get {return (int)conditionIntPart[9];}
		set {conditionIntPart[9] = value;}
	}
	
	public int sTriggerIGP {
		get {return (int)conditionIntPart[10];}
		set {conditionIntPart[10] = value;}
	}
	
	public int sLeafIGP {
		get {return (int)conditionIntPart[11];}
		set {conditionIntPart[11] = value;}
	}
	
	public int jBonusStageIGP {
		get {return (int)conditionIntPart[12];}
		set {conditionIntPart[12] = value;}
	}
	
	public int deathCollisionIGP {
		get {return (int)conditionIntPart[13];}
		set {conditionIntPart[13] = value;}
	}
	
	public int deathDropIGP {
		get {return (int)conditionIntPart[14];}
		set {conditionIntPart[14] = value;}
	}
	
	public int pBlockInvicibleIGP {
		get {return (int)conditionIntPart[15];}
		set {conditionIntPart[15] = value;}
	}
	
	public int resurrectionIGP {
		get {return (int)conditionIntPart[16];}
		set {conditionIntPart[16] = value;}
	}
	
	public int maxComboIGP {
		get {return (int)conditionIntPart[17];}
		set {conditionIntPart[17] = value;}
	}
	
	public int comboIGP {
		get {return (int)conditionIntPart[18];}
		set {conditionIntPart[18] = value;}
	}
	
	/// <summary>
	/// Float slots 7–13 hold play times; GetEndCondition truncates them to whole ints.
	/// </summary>
	public float pTimeIGP {
		get {return (float)conditionFloatPart[7];}
		set {conditionFloatPart[7] = value;}
	}
	
	public float pTimeSkillIGP {
		get {return (float)conditionFloatPart[8];}
		set {conditionFloatPart[8] = value;}
	}
	
	public float pTimeShieldIGP {
		get {return (float)conditionFloatPart[9];}
		set {conditionFloatPart[9] = value;}
	}
	
	public float pTimeMagneticIGP {
		get {return (float)conditionFloatPart[10];}
		set {conditionFloatPart[10] = value;}
	}
	
	public float pTimeGiantIGP {
		get {return (float)conditionFloatPart[11];}
		set {conditionFloatPart[11] = value;}
	}
	
	public float pTimeFeverIGP {
		get {return (float)conditionFloatPart[12];}
		set {conditionFloatPart[12] = value;}
	}
	
	public float pTimeTrapIGP {
		get {return (float)conditionFloatPart[13];}
		set {conditionFloatPart[13] = value;}
	}
	
	public int capsuleIGP {
		get {return (int)conditionIntPart[19];}
		set {conditionIntPart[19] = value;}
	}
	
	public int capsuleRainbowIGP {
		get {return (int)conditionIntPart[20];}
		set {conditionIntPart[20] = value;}
	}
	
	public int capsuleGoldIGP {
		get {return (int)conditionIntPart[21];}
		set {conditionIntPart[21] = value;}
	}
	
	public int useStartdashIGP {
		get {return (int)conditionIntPart[22];}
		set {conditionIntPart[22] = value;}
	}
	
	public int getFeverItemIGP {
		get {return (int)conditionIntPart[23];}
		set {conditionIntPart[23] = value;}
	}
	
	public int getShieldItemIGP {
		get {return (int)conditionIntPart[24];}
		set {conditionIntPart[24] = value;}
	}
	
	public int getGiantItemIGP {
		get {return (int)conditionIntPart[25];}
		set {conditionIntPart[25] = value;}
	}
	
	public int getMagneticItemIGP {
		get {return (int)conditionIntPart[26];}
		set {conditionIntPart[26] = value;}
	}
	
	public int getCherryX2ItemIGP {
		get {return (int)conditionIntPart[27];}
		set {conditionIntPart[27] = value;}
	}
	
	public int useSkillIGP {
		get {return (int)conditionIntPart[28];}
		set {conditionIntPart[28] = value;}
	}
	
	/// <summary>
	/// Slot 30. Slot 29 is taken by cherryIGP, declared after the cherry variants.
	/// </summary>
	public int cherrySkillIGP {
		get {return (int)conditionIntPart[30];}
		set {conditionIntPart[30] = value;}
	}
	
	public int cherryFeverIGP {
		get {return (int)conditionIntPart[31];}
		set {conditionIntPart[31] = value;}
	}
	
	public int cherryGiantIGP {
		get {return (int)conditionIntPart[32];}
		set {conditionIntPart[32] = value;}
	}
	
	public int cherryMagneticIGP {
		get {return (int)conditionIntPart[33];}
		set {conditionIntPart[33] = value;}
	}
	
	public int cherryShieldIGP {
		get {return (int)conditionIntPart[34];}
		set {conditionIntPart[34] = value;}
	}
	
	public int cherryX2IGP {
		get {return (int)conditionIntPart[35];}
		set {conditionIntPart[35] = value;}
	}
	
	public int cherryTiltIGP {
		get {return (int)conditionIntPart[36];}
		set {conditionIntPart[36] = value;}
	}
	
	public int cherrySlidingIGP {
		get {return (int)conditionIntPart[37];}
		set {conditionIntPart[37] = value;}
	}
	
	public int cherryIGP {
		get {return (int)conditionIntPart[29];}
		set {conditionIntPart[29] = value;}
	}
	
	public int blueBerryIGP {
		get {return (int)conditionIntPart[38];}
		set {conditionIntPart[38] = value;}
	}
	
	public int blueBerrySkillIGP {
		get {return (int)conditionIntPart[39];}
		set {conditionIntPart[39] = value;}
	}
	
	public int blueBerryShieldIGP {
		get {return (int)conditionIntPart[40];}
		set {conditionIntPart[40] = value;}
	}
	
	public int blueBerryMagneticIGP {
		get {return (int)conditionIntPart[41];}
		set {conditionIntPart[41] = value;}
	}
	
	public int blueBerryGiantIGP {
		get {return (int)conditionIntPart[42];}
		set {conditionIntPart[42] = value;}
	}
	
	public int blueBerryFeverIGP {
		get {return (int)conditionIntPart[43];}
		set {conditionIntPart[43] = value;}
	}
	
	public int melonIGP {
		get {return (int)conditionIntPart[44];}
		set {conditionIntPart[44] = value;}
	}
	
	public int coinObjectIGP {
		get {return (int)conditionIntPart[45];}
		set {conditionIntPart[45] = value;}
	}
	
	public int coinObjectSkillIGP {
		get {return (int)conditionIntPart[46];}
		set {conditionIntPart[46] = value;}
	}
	
	public int coinInGiantIGP {
		get {return (int)conditionIntPart[47];}
		set {conditionIntPart[47] = value;}
	}
	
	public int coinInFeverIGP {
		get {return (int)conditionIntPart[48];}
		set {conditionIntPart[48] = value;}
	}
	
	public int coinInMagnetIGP {
		get {return (int)conditionIntPart[49];}
		set {conditionIntPart[49] = value;}
	}
	
	public int coinInShieldIGP {
		get {return (int)conditionIntPart[50];}
		set {conditionIntPart[50] = value;}
	}
	
	public int coinInTiltIGP {
		get {return (int)conditionIntPart[51];}
		set {conditionIntPart[51] = value;}
	}
	
	public int cherryRainbowCoinIGP {
		get {return (int)conditionIntPart[52];}
		set {conditionIntPart[52] = value;}
	}
	
	public int turnLeftIGP {
		get {return (int)conditionIntPart[53];}
		set {conditionIntPart[53] = value;}
	}
	
	public int turnRightIGP {
		get {return (int)conditionIntPart[54];}
		set {conditionIntPart[54] = value;}
	}
	
	public int touchNPCIGP {
		get {return (int)conditionIntPart[55];}
		set {conditionIntPart[55] = value;}
	}
	
	public int npcFeverIGP {
		get {return (int)conditionIntPart[56];}
		set {conditionIntPart[56] = value;}
	}
	
	public int npcGiantIGP {
		get {return (int)conditionIntPart[57];}
		set {conditionIntPart[57] = value;}
	}
	
	public int npcSkillIGP {
		get {return (int)conditionIntPart[58];}
		set {conditionIntPart[58] = value;}
	}
	
	public int dBlockIGP {
		get {return (int)conditionIntPart[59];}
		set {conditionIntPart[59] = value;}
	}
	
	public int dDestructBlockIGP {
		get {return (int)conditionIntPart[60];}
		set {conditionIntPart[60] = value;}
	}
	
	public int dGiantBlockIGP {
		get {return (int)conditionIntPart[61];}
		set {conditionIntPart[61] = value;}
	}
	
	public int dFeverBlockIGP {
		get {return (int)conditionIntPart[62];}
		set {conditionIntPart[62] = value;}
	}
	
	public int dShieldBlockIGP {
		get {return (int)conditionIntPart[63];}
		set {conditionIntPart[63] = value;}
	}
	
	/// <summary>
	/// Float slot 14. This is the gold amount that CalcTotalGoldAmount passes to
	/// CoinPlusSkill.GetCoinBonus. It is the only gold source that bonus is based on.
	/// </summary>
	public float goldIGP {
		get {return (float)conditionFloatPart[14];}
		set {conditionFloatPart[14] = value;}
	}
	
	public int trapIGP {
		get {return (int)conditionIntPart[64];}
		set {conditionIntPart[64] = value;}
	}
	
	public int sidespringIGP {
		get {return (int)conditionIntPart[65];}
		set {conditionIntPart[65] = value;}
	}
	
	public int objectClashIGP {
		get {return (int)conditionIntPart[66];}
		set {conditionIntPart[66] = value;}
	}
	
	public int bombIGP {
		get {return (int)conditionIntPart[67];}
		set {conditionIntPart[67] = value;}
	}
	
	/// <summary>
	/// Int slots 68–75 hold the properties without the IGP suffix. GetEndCondition reads none of
	/// them, so they reach callers only through direct property access.
	/// </summary>
	public int objectPurpleCar {
		get {return (int)conditionIntPart[68];}
		set {conditionIntPart[68] = value;}
	}
	
	public int objectPlanet {
		get {return (int)conditionIntPart[69];}
		set {conditionIntPart[69] = value;}
	}
	
	public int objectSignBoard {
		get {return (int)conditionIntPart[70];}
		set {conditionIntPart[70] = value;}
	}
	
	public int objectPoisonMushroom {
		get {return (int)conditionIntPart[71];}
		set {conditionIntPart[71] = value;}
	}
	
	/// <summary>
	/// Float slot 15 is the last float slot. CalcTotalGoldAmount adds it to base gold
	/// unconditionally.
	/// </summary>
	public float bossKillGoldIGP {
		get {return (float)conditionFloatPart[15];}
		set {conditionFloatPart[15] = value;}
	}
	
	public int objectBox {
		get {return (int)conditionIntPart[72];}
		set {conditionIntPart[72] = value;}
	}
	
	public int objectBarrel {
		get {return (int)conditionIntPart[73];}
		set {conditionIntPart[73] = value;}
	}
	
	public int objectSpacebox {
		get {return (int)conditionIntPart[74];}
		set {conditionIntPart[74] = value;}
	}
	
	public int objectAlphabet {
		get {return (int)conditionIntPart[75];}
		set {conditionIntPart[75] = value;}
	}
	
	/// <summary>
	/// Zeroes the score fields and rebuilds both lists from empty. Because Clear runs before the
	/// Add loops, repeated calls always leave exactly 76 and 16 entries instead of growing the
	/// lists. This also zeroes the cached total in scorePartIGP.
	/// </summary>
	public void ResetData()
	{
		m_fMoveScore = 0;
		m_fCherryScore = 0;
		m_fNPCKillScore = 0;
		m_fObstacleKillScore = 0;
		m_iGetItemCount = 0;
		m_fGetItemScore = 0;
		m_fTotalComboScore = 0;
		m_fBossKillScore = 0;
		m_fGoldBonusScore = 0;
		m_fObjectPassBonusScore = 0;
		m_fEtcScore = 0;
		m_fMissionScore = 0;
		m_fMissionCoin = 0;

		conditionIntPart.Clear();
		conditionFloatPart.Clear();
		
		// 76 entries cover the highest int index used by a property, 75.
		for(int i = 0;i < 76;i++)
		{
			conditionIntPart.Add(0);
		}
		
		// 16 entries cover the highest float index used by a property, 15.
		for(int i = 0;i < 16;i++)
		{
			conditionFloatPart.Add(0);
		}
	}
	
	/// <summary>
	/// Stores the total score in float slot 0 rather than returning it. CalcTotalScoreAmount and
	/// GetEndCondition rely on this slot being refreshed first.
	/// </summary>
	public void RefreshTotalScore()
	{
		scorePartIGP = (float)m_fMoveScore
			+(float)m_fCherryScore
			+(float)m_fNPCKillScore
				+(float)m_fObstacleKillScore
				+(float)m_fGetItemScore
				+(float)m_fTotalComboScore
				+(float)m_fBossKillScore
				+(float)m_fGoldBonusScore
				+(float)m_fObjectPassBonusScore
				+(float)m_fEtcScore
				+(float)m_fMissionScore;
		// Applies a 1% bonus per account level above 1. Level 1 leaves the sum unchanged. At level
		// 11 the factor is 1 + 10 × 0.01 = 1.10, so 1234.5 becomes 1357.95.
		scorePartIGP = scorePartIGP*(1+(GameInfoManager.GetAccountLevel()-1) * 0.01f);
		// Drops the fraction, so the traced 1357.95 is stored as 1357.
		scorePartIGP = Mathf.Floor(scorePartIGP);
	}

	/// <summary>
	/// Base gold is picked-up gold plus mission coin plus boss-kill gold. Each flag then adds one
	/// adjustment in a fixed order, and the event rate is applied last so it scales every earlier
	/// addition. Example: 100 + 20 + 30 = 150, plus 500 m × 0.1 per meter = 200, then an event rate
	/// of 0.5 gives 300, plus any skill bonus before the multiply. The result is floored to an int.
	/// </summary>
	public int CalcTotalGoldAmount(bool bonusAddFlag, bool distanceAddFlag, bool eventRateFlag)
	{
		float tempGold = goldIGP + (float)m_fMissionCoin + bossKillGoldIGP;
		if(bonusAddFlag == true)
		{
			// The skill bonus is computed from goldIGP alone. Mission and boss-kill gold do not
			// raise it.
			tempGold += CoinPlusSkill.GetCoinBonus(goldIGP);
		}

		// The distance gold is skipped entirely when no gamepoint data is loaded, rather than
		// failing.
		if(distanceAddFlag == true && InGameParameters.gamepoint != null)
		{
			tempGold += (distanceIGP * InGameParameters.gamepoint.goldpermeter);
		}

		// The multiply only happens for a positive rate, so a zero or negative event rate leaves
		// the gold unchanged.
		if(eventRateFlag == true && (float)InGameParameters.eventGoldRateIGP > 0)
		{
			tempGold *= (1 + (float)InGameParameters.eventGoldRateIGP);
		}

		return Mathf.FloorToInt(tempGold);
	}

	/// <summary>
	/// With the default flag the score is recomputed from the current fields. Passing false returns
	/// whatever slot 0 last held, which is 0 after ResetData until RefreshTotalScore has run.
	/// </summary>
	public float CalcTotalScoreAmount(bool refreshTotalScoreFlag = true)
	{
		if(refreshTotalScoreFlag == true)
			RefreshTotalScore();

		return scorePartIGP;
	}
	
	/// <summary>
	/// Returns a fixed-size list indexed by EN_INGAME_COND values. Slots without an assignment stay
	/// 0. Every enum value used here must be below 120, or the indexer throws.
	/// </summary>
	public List<int> GetEndCondition(bool forceFlag = false)
	{
		// A zero distance is treated as "no run yet". forceFlag builds the list anyway, with
		// whatever values are stored.
		if(distanceIGP == 0 && forceFlag == false) return null;
		
		List<int> conditionList = new List<int>(120);
		// A capacity alone leaves Count at 0. The list is filled with 120 zeros so that the
		// indexed assignments below are within range.
		for(int i = 0;i < conditionList.Capacity;i++)
		{
			conditionList.Add(0);
		}
		
		// Calls CalcTotalScoreAmount with its default refresh, so this also rewrites scorePartIGP
		// from the current score fields.
		conditionList[(int)EN_INGAME_COND.TOTAL_SCORE] = (int)CalcTotalScoreAmount();
			
		// Float counters are cast to int, which truncates toward zero; for example, 59.9 m is
		// reported as 59.
		conditionList[(int)EN_INGAME_COND.DISTANCE] = (int)distanceIGP;
		conditionList[(int)EN_INGAME_COND.CHERRY] = cherryIGP;
		conditionList[(int)EN_INGAME_COND.S_BOSS_KILL] = sBossIGP;
		conditionList[(int)EN_INGAME_COND.F_BOSS_KILL] = fBossIGP;
		conditionList[(int)EN_INGAME_COND.A_BOSS_KILL] = aBossIGP;
		conditionList[(int)EN_INGAME_COND.JUMP] = jumpIGP;
		conditionList[(int)EN_INGAME_COND.SLIDING] = slidingIGP;
		conditionList[(int)EN_INGAME_COND.C_LINE] = cLineIGP;
		conditionList[(int)EN_INGAME_COND.NPC_AVOID] = nAvoidIGP;
		conditionList[(int)EN_INGAME_COND.SPRING_JUMP] = sJumpIGP;
		conditionList[(int)EN_INGAME_COND.SPRING_PADDLE] = sPaddleIGP;
		conditionList[(int)EN_INGAME_COND.JEWEL_BONUS_STAGE] = jBonusStageIGP;
		conditionList[(int)EN_INGAME_COND.DEATH_COLLISION] = deathCollisionIGP;
		conditionList[(int)EN_INGAME_COND.DEATH_DROP] = deathDropIGP;
		conditionList[(int)EN_INGAME_COND.PURPLE_BLOCK_INVICIBLE] = pBlockInvicibleIGP;
		conditionList[(int)EN_INGAME_COND.RESURRECTION] = resurrectionIGP;
		// The theme is taken from the shared InGameParameters state, not from this object's
		// counters.
		conditionList[(int)EN_INGAME_COND.THEME] = InGameParameters.ThemeId;
		conditionList[(int)EN_INGAME_COND.MAX_COMBO] = maxComboIGP;
		conditionList[(int)EN_INGAME_COND.COMBO] = comboIGP;
		conditionList[(int)EN_INGAME_COND.PLAY_TIME] = (int)pTimeIGP;
		conditionList[(int)EN_INGAME_COND.CAPSULE] = capsuleIGP;
		conditionList[(int)EN_INGAME_COND.CAPSULE_RAINBOW] = capsuleRainbowIGP;
		conditionList[(int)EN_INGAME_COND.CAPSULE_GOLD] = capsuleGoldIGP;
		conditionList[(int)EN_INGAME_COND.USE_STARTDASH] = useStartdashIGP;
		conditionList[(int)EN_INGAME_COND.GET_FEVERITEM] = getFeverItemIGP;
		conditionList[(int)EN_INGAME_COND.GET_SHIELDITEM] = getShieldItemIGP;
		conditionList[(int)EN_INGAME_COND.GET_GIANTITEM] = getGiantItemIGP;
		conditionList[(int)EN_INGAME_COND.GET_MAGNETITEM] = getMagneticItemIGP;
		conditionList[(int)EN_INGAME_COND.CHERRY_FEVER] = cherryFeverIGP;
		conditionList[(int)EN_INGAME_COND.CHERRY_GIANT] = cherryGiantIGP;
		conditionList[(int)EN_INGAME_COND.CHERRY_MAGNETIC] = cherryMagneticIGP;
		conditionList[(int)EN_INGAME_COND.CHERRY_TILT] = cherryTiltIGP;
		conditionList[(int)EN_INGAME_COND.BLUE_BERRY] = blueBerryIGP;
		conditionList[(int)EN_INGAME_COND.TURN_LEFT] = turnLeftIGP;
		conditionList[(int)EN_INGAME_COND.TURN_RIGHT] = turnRightIGP;
		conditionList[(int)EN_INGAME_COND.TOUCH_NPC] = touchNPCIGP;
		conditionList[(int)EN_INGAME_COND.NPC_FEVER] = npcFeverIGP;
		conditionList[(int)EN_INGAME_COND.NPC_GIANT] = npcGiantIGP;
		conditionList[(int)EN_INGAME_COND.DESTRUCT_BLOCK] = dBlockIGP;
		conditionList[(int)EN_INGAME_COND.DESTRUCT_GIANT_BLOCK] = dGiantBlockIGP;
		conditionList[(int)EN_INGAME_COND.DESTRUCT_FEVER_BLOCK] = dFeverBlockIGP;
		conditionList[(int)EN_INGAME_COND.DESTRUCT_SHIELD_BLOCK] = dShieldBlockIGP;
		conditionList[(int)EN_INGAME_COND.DESTRUCT_BLOCK_DEFAULT] = dDestructBlockIGP;
		// COIN includes the skill bonus, the distance gold and the event rate.
		// COIN_OBJECT_ORIGINAL keeps only the skill bonus, so it equals the coin value
		// GetStageGameCondition reports.
		conditionList[(int)EN_INGAME_COND.COIN] = CalcTotalGoldAmount(true, true, true);
		conditionList[(int)EN_INGAME_COND.COIN_OBJECT_ORIGINAL] = CalcTotalGoldAmount(true, false, false);
		conditionList[(int)EN_INGAME_COND.S_DISTANCE] = (int)distanceSkillIGP;
		conditionList[(int)EN_INGAME_COND.SH_DISTANCE] = (int)distanceShieldIGP;
		conditionList[(int)EN_INGAME_COND.M_DISTANCE] = (int)distanceMagneticIGP;
		conditionList[(int)EN_INGAME_COND.G_DISTANCE] = (int)distanceGiantIGP;
		conditionList[(int)EN_INGAME_COND.F_DISTANCE] = (int)distanceFeverIGP;
		conditionList[(int)EN_INGAME_COND.SPRING_JUMP] = sJumpIGP;
		conditionList[(int)EN_INGAME_COND.SPRING_PADDLE] = sPaddleIGP;
		conditionList[(int)EN_INGAME_COND.S_PLAYTIME] = (int)pTimeSkillIGP;
		conditionList[(int)EN_INGAME_COND.SH_PLAYTIME] = (int)pTimeShieldIGP;
		conditionList[(int)EN_INGAME_COND.M_PLAYTIME] = (int)pTimeMagneticIGP;
		conditionList[(int)EN_INGAME_COND.G_PLAYTIME] = (int)pTimeGiantIGP;
		conditionList[(int)EN_INGAME_COND.F_PLAYTIME] = (int)pTimeFeverIGP;
		conditionList[(int)EN_INGAME_COND.TRAP_PLAYTIME] = (int)pTimeTrapIGP;
		conditionList[(int)EN_INGAME_COND.GET_CHERRYX2] = getCherryX2ItemIGP;
		conditionList[(int)EN_INGAME_COND.USE_SKILL] = useSkillIGP;
		conditionList[(int)EN_INGAME_COND.CHERRY_SKILL] = cherrySkillIGP;
		conditionList[(int)EN_INGAME_COND.CHERRY_SHIELD] = cherryShieldIGP;
		conditionList[(int)EN_INGAME_COND.CHERRY_X2] = cherryX2IGP;
		conditionList[(int)EN_INGAME_COND.CHERRY_SLIDING] = cherrySlidingIGP;
		conditionList[(int)EN_INGAME_COND.BLUEBERRY_SKILL] = blueBerrySkillIGP;
		conditionList[(int)EN_INGAME_COND.BLUEBERRY_SHIELD] = blueBerryShieldIGP;
		conditionList[(int)EN_INGAME_COND.BLUEBERRY_MAGNETIC] = blueBerryMagneticIGP;
		conditionList[(int)EN_INGAME_COND.BLUEBERRY_GIANT] = blueBerryGiantIGP;
		conditionList[(int)EN_INGAME_COND.BLUEBERRY_FEVER] = blueBerryFeverIGP;
		conditionList[(int)EN_INGAME_COND.MELON] = melonIGP;
		conditionList[(int)EN_INGAME_COND.COIN_OBJECT] = coinObjectIGP;
		conditionList[(int)EN_INGAME_COND.COIN_OBJECT_BONUS] = coinObjectSkillIGP;
		conditionList[(int)EN_INGAME_COND.COIN_SHIELD] = coinInShieldIGP;
		conditionList[(int)EN_INGAME_COND.NPC_SKILL] = npcSkillIGP;
		conditionList[(int)EN_INGAME_COND.TRAP] = trapIGP;
		conditionList[(int)EN_INGAME_COND.SPRING_SIDE] = sidespringIGP;
		conditionList[(int)EN_INGAME_COND.S_LEAF_HIDE] = sLeafIGP;
		conditionList[(int)EN_INGAME_COND.OBJECT_COLLISION] = objectClashIGP;

		return conditionList;
	}
	
	/// <summary>
	/// Builds the compact stage result of coin, distance, play time and point, using the same
	/// zero-distance null rule as GetEndCondition. Coin excludes the distance gold and the event
	/// rate.
	/// </summary>
	public LRStageGameCondition GetStageGameCondition(bool pointFlag, bool forceViewFlag = false)
	{
		if(distanceIGP == 0 && forceViewFlag == false ) return null;
		
		LRStageGameCondition gameCondition = new LRStageGameCondition();
		
		gameCondition.coin = CalcTotalGoldAmount(true,false,false);
		gameCondition.distance = (int)distanceIGP;
		gameCondition.playTime = (int)pTimeIGP;

		if(pointFlag == true)
		{
			// The point comes from shared InGameParameters stage info. When pointFlag is false it
			// is reported as 0 instead.
			gameCondition.point = InGameParameters.StageInfoCurPoint;
		}
		else
		{
			gameCondition.point = 0;
		}

		return gameCondition;
	}
}
