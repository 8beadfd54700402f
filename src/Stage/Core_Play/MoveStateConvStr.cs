/*
 * Maps MoveState values to name strings in a dictionary built once by the static constructor.
 * Names are read through Get, or the whole table through moveStateStr. Most stored names equal the
 * enum member name, but not all.
 */
using UnityEngine;

public static class MoveStateConvStr
{
	static private DictEnumKeyGenericVal<string> m_MoveStateStr;
	
	/// <summary>
	/// Hands out the shared instance rather than a copy.
	/// </summary>
	public static DictEnumKeyGenericVal<string> moveStateStr {
		get {
			return m_MoveStateStr;
		}
	}

	static MoveStateConvStr()
	{			
		m_MoveStateStr = new DictEnumKeyGenericVal<string>();
		
		m_MoveStateStr.Add((int)MoveState.None , "None");
		m_MoveStateStr.Add((int)MoveState.Run , "Run");
		m_MoveStateStr.Add((int)MoveState.Run_End , "Run_End");
		m_MoveStateStr.Add((int)MoveState.Jump , "Jump");
		m_MoveStateStr.Add((int)MoveState.Big_Jump , "Big_Jump");
		m_MoveStateStr.Add((int)MoveState.Fall , "Fall");
		m_MoveStateStr.Add((int)MoveState.Landing , "Landing");
		m_MoveStateStr.Add((int)MoveState.Lane_Move , "Lane_Move");
		m_MoveStateStr.Add((int)MoveState.Dash , "Dash");
		m_MoveStateStr.Add((int)MoveState.Dash_End , "Dash_End");
		m_MoveStateStr.Add((int)MoveState.Side_Clash , "Side_Clash");
		m_MoveStateStr.Add((int)MoveState.Die , "Die");
		m_MoveStateStr.Add((int)MoveState.Fly_Die , "Fly_Die");
		m_MoveStateStr.Add((int)MoveState.Run_Idle , "Run_Idle");
		m_MoveStateStr.Add((int)MoveState.Slide , "Slide");
		m_MoveStateStr.Add((int)MoveState.Slip , "Slip");
		m_MoveStateStr.Add((int)MoveState.Slip_End , "Slip_End");
		m_MoveStateStr.Add((int)MoveState.Slip_Roll , "Slip_Roll");
		m_MoveStateStr.Add((int)MoveState.Slide_End , "Slide_End");
		
		m_MoveStateStr.Add((int)MoveState.Attack_Boss , "Attack_Boss");
		m_MoveStateStr.Add((int)MoveState.Boss_JumpDown , "Boss_JumpDown");
		m_MoveStateStr.Add((int)MoveState.Boss_Clear , "Boss_Clear");
		m_MoveStateStr.Add((int)MoveState.Boss_Pass , "Boss_Pass");
		
		// These two names differ from their members: Near_Combo maps to "Combo_Near_Miss" and
		// Attack_Monster to "Combo_Attack_Monster". So ToString on the enum would not give the
		// same result for them.
		m_MoveStateStr.Add((int)MoveState.Near_Combo , "Combo_Near_Miss");
		m_MoveStateStr.Add((int)MoveState.Attack_Monster , "Combo_Attack_Monster");
		
		m_MoveStateStr.Add((int)MoveState.Revival_00 , "Revival_00");
		m_MoveStateStr.Add((int)MoveState.IngameStart , "IngameStart");

		m_MoveStateStr.Add((int)MoveState.Skill_Start , "Skill_Start");

		m_MoveStateStr.Add((int)MoveState.Rigid_Hit , "Rigid_Hit");
	}
	
	//-----------------------------------------------------------
	public static string Get(MoveState eMS)
	{
		// Only the 29 states registered above have entries.
		return m_MoveStateStr[(int)eMS];
	}
}
