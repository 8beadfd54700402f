/*
 * Maps eMultipleFaceKey values to string names in a dictionary filled once by the static
 * constructor. Get looks a name up, and multipleFaceKey hands out the table itself. Each stored
 * name matches its enum member, across common, die, escape, idle, run, scare, scratch, sit and
 * wayside keys.
 */
using UnityEngine;

public static class MultipleFaceKeyConvStr
{
	static private DictEnumKeyGenericVal<string> m_MultipleFaceKey;
	
	/// <summary>
	/// Returns the shared instance, so changes made through it affect Get.
	/// </summary>
	public static DictEnumKeyGenericVal<string> multipleFaceKey {
		get {
			return m_MultipleFaceKey;
		}
	}

	static MultipleFaceKeyConvStr()
	{			
		m_MultipleFaceKey = new DictEnumKeyGenericVal<string>();
		
		m_MultipleFaceKey.Add((int)eMultipleFaceKey.NP_MO_Common_00, "NP_MO_Common_00");
		
		m_MultipleFaceKey.Add((int)eMultipleFaceKey.NP_MO_Die_00, "NP_MO_Die_00");
		m_MultipleFaceKey.Add((int)eMultipleFaceKey.NP_MO_Die_01, "NP_MO_Die_01");

		m_MultipleFaceKey.Add((int)eMultipleFaceKey.NP_MO_Escape_00, "NP_MO_Escape_00");
		m_MultipleFaceKey.Add((int)eMultipleFaceKey.NP_MO_Escape_01, "NP_MO_Escape_01");
		
		m_MultipleFaceKey.Add((int)eMultipleFaceKey.NP_MO_Idle_00, "NP_MO_Idle_00");
		m_MultipleFaceKey.Add((int)eMultipleFaceKey.NP_MO_Idle_01, "NP_MO_Idle_01");
		m_MultipleFaceKey.Add((int)eMultipleFaceKey.NP_MO_Idle_02, "NP_MO_Idle_02");	
		
		m_MultipleFaceKey.Add((int)eMultipleFaceKey.NP_MO_Run_00, "NP_MO_Run_00");
		m_MultipleFaceKey.Add((int)eMultipleFaceKey.NP_MO_Run_01, "NP_MO_Run_01");
		
		m_MultipleFaceKey.Add((int)eMultipleFaceKey.NP_MO_Scare_00, "NP_MO_Scare_00");
		
		m_MultipleFaceKey.Add((int)eMultipleFaceKey.NP_MO_Scratch_00, "NP_MO_Scratch_00");
		
		m_MultipleFaceKey.Add((int)eMultipleFaceKey.NP_MO_Sit_00, "NP_MO_Sit_00");
		m_MultipleFaceKey.Add((int)eMultipleFaceKey.NP_MO_Sit_01, "NP_MO_Sit_01");
		
		m_MultipleFaceKey.Add((int)eMultipleFaceKey.NP_MO_Wayside_00, "NP_MO_Wayside_00");
		m_MultipleFaceKey.Add((int)eMultipleFaceKey.NP_MO_Wayside_01, "NP_MO_Wayside_01");
		m_MultipleFaceKey.Add((int)eMultipleFaceKey.NP_MO_Wayside_02, "NP_MO_Wayside_02");
	}
	
	//-----------------------------------------------------------
	public static string Get(eMultipleFaceKey eFK)
	{
		// Only the 17 keys added above are present.
		return m_MultipleFaceKey[(int)eFK];
	}
}
