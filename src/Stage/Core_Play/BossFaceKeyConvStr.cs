/*
 * Maps boss face key enum values to string names through a dictionary filled once by the static
 * constructor. There are two groups of keys, one with the Sally prefix and one with the SA_B
 * prefix, and each stored name matches its enum member. Get casts the key to int and indexes the
 * dictionary with it, the same int form used when filling.
 */
using UnityEngine;

public static class BossFaceKeyConvStr
{
	static private DictEnumKeyGenericVal<string> m_BossFaceDict;
	
	static BossFaceKeyConvStr()
	{			
		// Filled in the static constructor, so the table is complete before the first Get runs.
		m_BossFaceDict = new DictEnumKeyGenericVal<string>();
		
		m_BossFaceDict.Add((int)eBossFaceKey.NP_BO_Sally_Idle_00, "NP_BO_Sally_Idle_00");
		m_BossFaceDict.Add((int)eBossFaceKey.NP_BO_Sally_Idle_01, "NP_BO_Sally_Idle_01");
		m_BossFaceDict.Add((int)eBossFaceKey.NP_BO_Sally_Idle_02, "NP_BO_Sally_Idle_02");
		m_BossFaceDict.Add((int)eBossFaceKey.NP_BO_Sally_Appear_00, "NP_BO_Sally_Appear_00");
		m_BossFaceDict.Add((int)eBossFaceKey.NP_BO_Sally_Attack_00, "NP_BO_Sally_Attack_00");
		m_BossFaceDict.Add((int)eBossFaceKey.NP_BO_Sally_Attack_01, "NP_BO_Sally_Attack_01");
		m_BossFaceDict.Add((int)eBossFaceKey.NP_BO_Sally_Die_00, "NP_BO_Sally_Die_00");
		m_BossFaceDict.Add((int)eBossFaceKey.NP_BO_Sally_Fail_00, "NP_BO_Sally_Fail_00");
		m_BossFaceDict.Add((int)eBossFaceKey.NP_BO_Sally_Move_L_00, "NP_BO_Sally_Move_L_00");
		m_BossFaceDict.Add((int)eBossFaceKey.NP_BO_Sally_Move_R_00, "NP_BO_Sally_Move_R_00");
		m_BossFaceDict.Add((int)eBossFaceKey.NP_BO_Sally_Victory_00, "NP_BO_Sally_Victory_00");
		
		m_BossFaceDict.Add((int)eBossFaceKey.NP_BO_SA_B_Appear_00, "NP_BO_SA_B_Appear_00");
		m_BossFaceDict.Add((int)eBossFaceKey.NP_BO_SA_B_Idle_00, "NP_BO_SA_B_Idle_00");
		m_BossFaceDict.Add((int)eBossFaceKey.NP_BO_SA_B_Attack_00, "NP_BO_SA_B_Attack_00");
		m_BossFaceDict.Add((int)eBossFaceKey.NP_BO_SA_B_Damage_00, "NP_BO_SA_B_Damage_00");
		m_BossFaceDict.Add((int)eBossFaceKey.NP_BO_SA_B_Die_00, "NP_BO_SA_B_Die_00");
		m_BossFaceDict.Add((int)eBossFaceKey.NP_BO_SA_B_Fail_00, "NP_BO_SA_B_Fail_00");
		m_BossFaceDict.Add((int)eBossFaceKey.NP_BO_SA_B_Move_00, "NP_BO_SA_B_Move_00");
		m_BossFaceDict.Add((int)eBossFaceKey.NP_BO_SA_B_SpecialAttack_00, "NP_BO_SA_B_SpecialAttack_00");
		m_BossFaceDict.Add((int)eBossFaceKey.NP_BO_SA_B_Victory_00, "NP_BO_SA_B_Victory_00");
	}
	
	//-----------------------------------------------------------
	public static string Get(eBossFaceKey eFK)
	{
		// Only the 20 keys added above are present in the table.
		return m_BossFaceDict[(int)eFK];
	}
}
