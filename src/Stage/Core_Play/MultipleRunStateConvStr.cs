using UnityEngine;

public static class MultipleRunStateConvStr
{
	static private DictEnumKeyGenericVal<string> m_MultipleRunState;
	
	static MultipleRunStateConvStr()
	{			
		m_MultipleRunState = new DictEnumKeyGenericVal<string>();
		
		m_MultipleRunState.Add((int)eMultipleAnimState.RUN_00, "Run_01");
		m_MultipleRunState.Add((int)eMultipleAnimState.RUN_01, "Run_02");
		m_MultipleRunState.Add((int)eMultipleAnimState.RUN_02, "Run_03");
	}
	
	//-----------------------------------------------------------
	public static string Get(eMultipleAnimState eAS)
	{
		return m_MultipleRunState[(int)eAS];
	}
}
