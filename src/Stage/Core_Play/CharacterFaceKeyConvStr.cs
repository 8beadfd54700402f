/*
 * Maps character face key enum values to string names in a dictionary filled once by the static
 * constructor. Get looks a name up, and characterFaceKeyStr exposes the whole table. The keys
 * cover look, giant item, die, item jump, jump, run, shop idle and slip groups. Each is stored
 * under the name of its enum member, and entries are grouped rather than listed in enum order.
 */
using UnityEngine;

public static class CharacterFaceKeyConvStr
{
	static private DictEnumKeyGenericVal<string> m_CharacterFaceKey;

	/// <summary>
	/// Returns the shared table instance, not a copy, so anything added through it is also seen by
	/// Get.
	/// </summary>
	public static DictEnumKeyGenericVal<string> characterFaceKeyStr {
		get {
			return m_CharacterFaceKey;
		}
	}

	static CharacterFaceKeyConvStr()
	{			
		// Only the 28 keys added below are registered; CH_Die_01_01 and CH_Die_03_02 are added
		// after the run key, apart from the other die keys.
		m_CharacterFaceKey = new DictEnumKeyGenericVal<string>();
		
		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Look_Common_00 , "CH_Look_Common_00");
		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Look_Common_01 , "CH_Look_Common_01");
		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Look_Common_02 , "CH_Look_Common_02");
		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Look_Common_03 , "CH_Look_Common_03");
		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Look_Common_04 , "CH_Look_Common_04");
		
		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Item_Giant_Start_00, "CH_Item_Giant_Start_00");
		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Item_Giant_End_00, "CH_Item_Giant_End_00");
		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Item_Giant_Run_00, "CH_Item_Giant_Run_00");		
		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Item_Giant_Run_01, "CH_Item_Giant_Run_01");
		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Item_Giant_Run_02, "CH_Item_Giant_Run_02");
		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Item_Giant_Attack_Common, "CH_Item_Giant_Attack_Common");
		
		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Die_00_00 , "CH_Die_00_00");
		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Die_01_00 , "CH_Die_01_00");
		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Die_02_01 , "CH_Die_02_01");
		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Die_02_03 , "CH_Die_02_03");
		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Die_03_00 , "CH_Die_03_00");


		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Item_Jump_00, "CH_Item_Jump_00");
		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Item_Jump_01, "CH_Item_Jump_01");

		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Jump_01, "CH_Jump_01");
		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Jump_02, "CH_Jump_02");




		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Run_Front_00, "CH_Run_Front_00");

		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Die_01_01 , "CH_Die_01_01");
		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Die_03_02 , "CH_Die_03_02");

		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Shop_Idle_00 , "CH_Shop_Idle_00");
		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Shop_Idle_01 , "CH_Shop_Idle_01");
		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Shop_Idle_02 , "CH_Shop_Idle_02");
		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_Shop_Idle_03 , "CH_Shop_Idle_03");

		m_CharacterFaceKey.Add((int)eCharacterFaceKey.CH_CO_Slip_00 , "CH_CO_Slip_00");
	
	}
	
	//-----------------------------------------------------------
	public static string Get(eCharacterFaceKey eFK)
	{
		// Casts to int, the same key form used when the table was filled.
		return m_CharacterFaceKey[(int)eFK];
	}
}
