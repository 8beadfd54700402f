/*
 * Caches the ToString names of eMultipleMoveType values 0 to 5 once at type initialization, and
 * Get returns them by value.
 */
using UnityEngine;

public static class MultipleMoveTypeConvStr
{
	static private DictEnumKeyGenericVal<string> m_MultipleMoveType;
	
	static MultipleMoveTypeConvStr()
	{			
		m_MultipleMoveType = new DictEnumKeyGenericVal<string>();
		
		for (int i = 0; i < 6; ++i)
		{
			m_MultipleMoveType.Add(i, ((eMultipleMoveType)i).ToString());
		}
	}
	
	//-----------------------------------------------------------
	public static string Get(eMultipleMoveType eMT)
	{
		return m_MultipleMoveType[(int)eMT];
	}
}
