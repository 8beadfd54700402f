/*
 * Returns an eMultipleAnimParam's name by array index; only values 0 to 7 are in range.
 */
using UnityEngine;

public static class MultipleAnimparamConvStr
{
	readonly static private string[] m_strArray = {
		"MoveType",
		"DetailType",
		"IdleType",
		"ScareType",
		"AnimState",
		"RunState",
		"RunType",
		"StateTrigger"
		};

	public static string Get(eMultipleAnimParam eParam)
	{
		return m_strArray[(int)eParam];
	}
	
}
