/*
 * Caches the ToString names of eMultipleAnimState values 0 to 12 once, so Get avoids calling
 * ToString repeatedly.
 */
using UnityEngine;

public static class MultipleAnimStateConvStr
{
	static private DictEnumKeyGenericVal<string> m_MultipleAnimState;
	
	static MultipleAnimStateConvStr()
	{			
		m_MultipleAnimState = new DictEnumKeyGenericVal<string>();
		
		for (int i = 0; i < 13; ++i)
		{
			m_MultipleAnimState.Add(i, ((eMultipleAnimState)i).ToString());
		}
	}
	
	//-----------------------------------------------------------
	public static string Get(eMultipleAnimState eAS)
	{
		return m_MultipleAnimState[(int)eAS];
	}
}
