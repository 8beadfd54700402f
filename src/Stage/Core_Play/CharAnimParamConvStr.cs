/*
 * Turns a character animator parameter enum into its parameter name by array index.
 */
using UnityEngine;

public static class CharAnimParamConvStr
{
	readonly static private string[] m_CharAnimParamsStr = {
		"Ground",
		"MoveState",
		"Direction",
		"DieType",
		"RunIdleType",
		"JumpType",
		"RunType",
		"MaskState",
		"StateTrigger",
		"AnimSpeed",
		"GiantRunType",
		"SpecialIdleType",
		"BossType",
		"GiantAttackType",
		"GiantStepType",
		"SlipRollType",
		"SkillIdleType",
		"CharacterType",
		"CharSkillType",
		"ThemeType"
		};

	public static string Get(eCharacterAnimParams eCAP)
	{
		// Enum values must match the array order from 0 to 19; any other value throws
		// IndexOutOfRangeException.
		return m_CharAnimParamsStr[(int)eCAP];
	}
	
}
