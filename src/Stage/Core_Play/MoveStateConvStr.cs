using UnityEngine;

public static class MoveStateConvStr
{
	static private DictEnumKeyGenericVal<string> m_MoveStateStr;
	
	public static DictEnumKeyGenericVal<string> moveStateStr {
		get {
			return m_MoveStateStr;
		}
	}

	static MoveStateConvStr()
	{			
		m_MoveStateStr = new DictEnumKeyGenericVal<string>();
		
		m_MoveStateStr.Add((int)MoveState.NONE , "None");
		m_MoveStateStr.Add((int)MoveState.RUN , "Run");
		m_MoveStateStr.Add((int)MoveState.RUN_END , "Run_End");
		m_MoveStateStr.Add((int)MoveState.JUMP , "Jump");
		m_MoveStateStr.Add((int)MoveState.SUPER_JUMP , "Big_Jump");
		m_MoveStateStr.Add((int)MoveState.FALL , "Fall");
		m_MoveStateStr.Add((int)MoveState.LANDING , "Landing");
		m_MoveStateStr.Add((int)MoveState.LANE_MOVE , "Lane_Move");
		m_MoveStateStr.Add((int)MoveState.DASH , "Dash");
		m_MoveStateStr.Add((int)MoveState.DASH_END , "Dash_End");
		m_MoveStateStr.Add((int)MoveState.SIDE_CLASH , "Side_Clash");
		m_MoveStateStr.Add((int)MoveState.DIE , "Die");
		m_MoveStateStr.Add((int)MoveState.FLY_DIE , "Fly_Die");
		m_MoveStateStr.Add((int)MoveState.RUN_IDLE , "Run_Idle");
		m_MoveStateStr.Add((int)MoveState.SLIDE , "Slide");
		m_MoveStateStr.Add((int)MoveState.SLIP , "Slip");
		m_MoveStateStr.Add((int)MoveState.SLIP_END , "Slip_End");
		m_MoveStateStr.Add((int)MoveState.SLIP_ROLL , "Slip_Roll");
		m_MoveStateStr.Add((int)MoveState.SLIDE_END , "Slide_End");
		
		m_MoveStateStr.Add((int)MoveState.ATTACK_BOSS , "Attack_Boss");
		m_MoveStateStr.Add((int)MoveState.BOSS_JUMPDOWN , "Boss_JumpDown");
		m_MoveStateStr.Add((int)MoveState.BOSS_CLEAR , "Boss_Clear");
		m_MoveStateStr.Add((int)MoveState.BOSS_PASS , "Boss_Pass");
		
		m_MoveStateStr.Add((int)MoveState.COMBO_NEAR_MISS , "Combo_Near_Miss");
		m_MoveStateStr.Add((int)MoveState.COMBO_ATTACK_MONSTER , "Combo_Attack_Monster");
		
		m_MoveStateStr.Add((int)MoveState.REVIVAL , "Revival_00");
		m_MoveStateStr.Add((int)MoveState.INGAMESTART , "IngameStart");

		m_MoveStateStr.Add((int)MoveState.SKILL_START , "Skill_Start");

		m_MoveStateStr.Add((int)MoveState.RIGID_HIT , "Rigid_Hit");
	}
	
	//-----------------------------------------------------------
	public static string Get(MoveState eMS)
	{
		return m_MoveStateStr[(int)eMS];
	}
}
