using UnityEngine;

public static class FXNodeKeyConvStr
{
	static private string[] m_strFXNodeKey = {
		"None",
		//eFXNodeKey.D_Front
		"D_Front",
		//eFXNodeKey.D_Left
		"D_Left",
		//eFXNodeKey.D_Right
		"D_Right",
		//eFXNodeKey.D_Bottom
		"D_Bottom",
		//eFXNodeKey.D_Magnet
		"D_Magnet",
		//eFXNodeKey.D_Tail
		"D_tail",
		//eFXNodeKey.D_Shield
		"Bip001/D_Shield",
		//eFXNodeKey.D_Multi_Left
		"D_Muliti_Left",
		//eFXNodeKey.D_Multi_Right
		"D_Muliti_Right",
		//eFXNodeKey.Bip001
		"Bip001",
		//eFXNodeKey.D_LHand
		"D_LHand",
		//eFXNodeKey.D_RHand
		"D_RHand",
		//eFXNodeKey.D_Center
		"D_Center",
		// eFXNodeKey.D_PropL_00
		"Bip001 Prop_200013"

	};


	public static string Get(eFXNodeKey FXNodeKey)
	{
		return m_strFXNodeKey[(int)FXNodeKey];
	}
	
}
