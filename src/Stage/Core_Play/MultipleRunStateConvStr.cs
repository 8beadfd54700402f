/*
 * Maps three run states to their name strings through a table that the static constructor fills
 * once, before Get first reads it.
 */
using UnityEngine;

public static class MultipleRunStateConvStr
{
	static private DictEnumKeyGenericVal<string> m_MultipleRunState;
	
	static MultipleRunStateConvStr()
	{			
		m_MultipleRunState = new DictEnumKeyGenericVal<string>();
		
		m_MultipleRunState.Add((int)eMultipleRunState.Run_01, "Run_01");
		m_MultipleRunState.Add((int)eMultipleRunState.Run_02, "Run_02");
		m_MultipleRunState.Add((int)eMultipleRunState.Run_03, "Run_03");
	}
	
	//-----------------------------------------------------------
	public static string Get(eMultipleRunState eRS)
	{
		// The key is the enum cast to int, matching how the constructor registered each entry.
		return m_MultipleRunState[(int)eRS];
	}
}
